/*
 * Declares two data classes, both implementing IFeedContract, that carry vault and upload-feed
 * details as public fields; neither has methods or validation, so callers must fill and check
 * them.
 */
#region Using Directives
using System.Collections.Generic;
using SYSAVEL.ErrorLogger;
#endregion

namespace dalsaRix.UploadFiles
{
    public class VaultCollection : IFeedContract
    {
        public string sequence;
        public string domainName;
        public string FileUrl;
        public int VaultID;
        public string VaultName;
        public string ResumeURL;
        public string SpeedFromClient;
    }
    public class FeedFileInfo : IFeedContract
    {
        public string FileName = string.Empty;
        public string FilePath = string.Empty;
        public long OrderItemID;
        public ulong FileSize;
        public int VaultID;
        public bool Processed;
        public int ID;
        public int status;
        public ProcessFileStatus ProcessFileStatus;
        /// <summary>
        /// Has no initializer, so it stays null until code outside this class assigns it.
        /// </summary>
        public IList<MissingFileInformation> MsiisngChunks;
    }
}
