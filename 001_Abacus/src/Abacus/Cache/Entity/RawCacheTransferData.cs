using System;

namespace Abacus.Cache.Entity
{
    /// <summary>
    /// This is the cache transfer entity used to transfer all the cache data from the cache manager to the requesting application.
    /// </summary>
    [Serializable]
    public class RawCacheTransferData
    {
        /// <summary>
        /// Cache Item Name
        /// </summary>
        public RebuildItems CacheItemName { get; set; }

        /// <summary>
        /// Byte Content
        /// </summary>
        public Byte[] ByteDataContent { get; set; }

        /// <summary>
        /// Instance ID
        /// </summary>
        public Guid VersionNumber { get; set; }

    }
}
