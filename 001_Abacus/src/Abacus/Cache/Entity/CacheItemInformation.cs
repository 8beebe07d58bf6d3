/*
 * Serializable status record for one named cache, exposed as data-contract members: load state,
 * build time, status text, a version Guid and satellite sync time.
 */
using System;
using System.Runtime.Serialization;

namespace Abacus.Cache.Entity
{
    /// <summary>
    /// CacheItemInformation
    /// </summary>
    [Serializable, DataContract]
    public class CacheItemInformation
    {        
        [DataMember]
        public String StatusMessage { get; set; } = "Not loaded yet";

        /// <summary>
        /// Each instance gets a fresh random Guid by default, so separately created records differ
        /// unless Version is set explicitly.
        /// </summary>
        [DataMember]
        public Guid Version { get; set; } = Guid.NewGuid();

        

        [DataMember]
        public bool IsMainServerAvailable { get; set; } = true;

        public CacheItemInformation()
        {

        }

        public CacheItemInformation(CacheNames cacheName)
        {
            CacheName = cacheName;
        }        

        [DataMember]
        public CacheNames CacheName { get; set; }
        [DataMember]
        public DateTime? BuiltOn { get; set; }
        [DataMember]
        public bool IsLoaded { get; set; }
        [DataMember]
        public String SatelliteServerLastSyncTime { get; set; }
    }
}
