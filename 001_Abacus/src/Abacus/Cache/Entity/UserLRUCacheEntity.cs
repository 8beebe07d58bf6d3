using System;

namespace Abacus.Cache.Entity
{
    /// <summary>
    /// Entity class for User LRU Cache.
    /// </summary>
    [Serializable]
    public sealed class UserLRUCacheEntity : BaseCacheEntity
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public UserLRUCacheEntity()
        {
            
        }

        /// <summary>
        /// Unique ID
        /// </summary>
        public Guid ID { get; set; }

        /// <summary>
        /// UserId to which this cache entity belongs to.
        /// </summary>
        public Guid UserId { get; set; }

        /// <summary>
        /// User Name
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// IPAddress from which Identity was requested.
        /// </summary>
        public string IpAddress { get; set; }

        /// <summary>
        /// Machine Name from which Identity was requested.
        /// </summary>
        public string MachineName { get; set; }

        /// <summary>
        /// User Group
        /// </summary>
        public string UserGroup { get; set; }

        /// <summary>
        /// User Departemt
        /// </summary>
        public string Department { get; set; }

        /// <summary>
        /// User Location
        /// </summary>
        public string Location { get; set; }

        /// <summary>
        /// Signature from Client
        /// </summary>
        public string ClientSignature { get; set; }

        /// <summary>
        /// Signature for this object from central server.
        /// </summary>
        public string ServerSignature { get; set; }

        /// <summary>
        /// New Request cache version need to sync with remote site.
        /// </summary>
        public string NewRqCacheVersion { get; set; }

        /// <summary>
        /// New sync version need to sync with all connectors.
        /// </summary>
        public string NewRqSyncVersion { get; set; }
    }
}
