using System;
using Abacus.Cache.Entity;
using DalvoZa.Business.Entity.AB;

namespace Abacus.ServiceApi.Helpers
{
    /// <summary> Service entity which holds the cache related filter data </summary>
    [Serializable]
    public class CacheRequestFilters : BaseFilter
    {
        /// <summary> Cache request filter constructor </summary>
        public CacheRequestFilters() { }
        /// <summary> Cache request filter constructor </summary>
        /// <param name="rebuildCacheRequest">RebuildCache Request</param>
        public CacheRequestFilters(RebuildCacheRequest rebuildCacheRequest) { this.RebuildCacheRequest = rebuildCacheRequest; }
        /// <summary> Get/Set RebuildCache Request </summary>
        public RebuildCacheRequest RebuildCacheRequest { get; set; }

        /// <summary> Get/Set Cache Transfer Data Request </summary>
        public CacheTransferData CacheTransferDataRequest { get; set; }
        /// <summary> Get/Set Cache Transfer Data Response </summary>
        public Byte[] CacheTransferDataResponse { get; set; }

        /// <summary>
        /// Lower-case, unlike the other properties. This is the member name serializers see, so
        /// renaming it changes the serialized field name.
        /// </summary>
        public ServersEntity serversEntity { get; set; }
    }
}
