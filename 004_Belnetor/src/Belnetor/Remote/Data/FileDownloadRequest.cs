/*
 * Carries what a file download needs: server details, a download type, a reference id, a file
 * path, an expected checksum and a URL, all as plain settable properties.
 */
using DalvoZa.Common;
using System;

namespace Abacus.Remote.Data
{
    [Serializable]
    public class FileDownloadRequest
    {
        public ServerInfo ServerInfo { get; set; }
        public DownloadType DownloadType { get; set; }
        public string ReferenceID { get; set; }
        public string FilePath { get; set; }
        public string FileCheckSum { get; set; }
        public string FileDownloadUrl { get; set; }
    }
}
