/*
 * Location and credentials for a repository server, with its kind taken from RepositoryServerTypes
 * and a buffer size.
 */
using System;
using DalvoZa.Common;

namespace Abacus.Remote.Data
{
    [Serializable]
    public class RepositoryServerInfo
    {
        public RepositoryServerInfo(){}
        public RepositoryServerTypes Type { get; set; }
        public string Path { get; set; }
        public string UserName { get; set; }
        public string PassKey { get; set; }
        public int BufferSize { get; set; }
    }
}
