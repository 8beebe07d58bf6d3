using DalvoZa.Common;

namespace DalvoZa.Business.Entity.DO
{
    /// <summary>
    /// Serializable because it travels inside MellatiaPrintInfoEntity, so renaming a property here
    /// changes the stored PrintInfo payload and older payloads may no longer map onto it.
    /// </summary>
    [System.Serializable]
    public class MellaTiaInfoEntity
    {
        /// <summary>
        /// what module will be used currently
        /// </summary>
        public MellatiaModlueType ModuleType { get; set; }

        /// <summary>
        /// OfflineUploadMellaTiaAuthToken Per each Admin
        /// </summary>
        public string MellatiaAuthToken { get; set; }

        /// <summary>
        ///  OfflineUploadMellatiaUserName Per each Admin
        /// </summary>
        public string MellatiaUserName { get; set; }

        /// <summary>
        /// Setting of Admin OfflineUploadMellaTiaProjectId Per each Admin
        /// </summary>
        public string MellatiaProjectId { get; set; }

        /// <summary>
        /// Admin's project file id 
        /// </summary>
        public string MellatiaProjectFolderId { get; set; }

        /// <summary>
        /// Mellatia project or PIP file access url
        /// </summary>
        public string MellatiaFileUrl { get; set; }
    }
}
