using System;
using System.Collections.Generic;
using DalvoZa.Business.Entity.PR;
using DalvoZa.Business.Entity.BM;

namespace Abacus.Cache.Entity
{
    /// <summary>
    /// CacheBillingItemGroup
    /// </summary>
    [Serializable]
    public class CacheBillingItemGroup : CacheBaseGroup
    {
        /// <summary>
        /// BillingFieldsCache
        /// </summary>
        public List<BillingFieldsEntity> BillingFieldsCache { get; set; }
        /// <summary>
        /// PriceCatalogProjectDetailsCache
        /// </summary>
        public List<PriceCatalogProjectDetailsEntity> PriceCatalogProjectDetailsCache { get; set; }

        /// <summary>
        /// Represents Cache for Billing Field Extended Values
        /// </summary>
        public List<BillingFieldExtendedValuesEntity> BillingFieldExtendedValuesCache { get; set; }
    }
}
