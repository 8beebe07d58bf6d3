using System;
using System.Collections.Generic;
using DalvoZa.Business.Entity.BM;

namespace Abacus.Cache.Entity
{
    /// <summary>
    /// CacheBillingTypeCodeGroup
    /// </summary>
    [Serializable]
    public class CacheBillingTypeCodeGroup : CacheBaseGroup
    {
        /// <summary>
        /// BillingTypeCodesCache
        /// </summary>
        public List<BillingTypeCodesEntity> BillingTypeCodesCache { get; set; }
    }
}
