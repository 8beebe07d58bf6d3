using System;
using System.Collections.Generic;
using DalvoZa.Business.Entity.TR;
using DalvoZa.Business.Entity.BI;

namespace Abacus.ServiceApi.Helpers
{
    /// <summary> Service entity which holds the pricing result data </summary>
    [Serializable]
    public class PricingResult : BaseFilter
    {
        /// <summary> Pricing result related data </summary>
        public PricingResult() { }
        /// <summary> Get/Set Activity related to task </summary>
        public Activity Activity { get; set; }
        /// <summary> Get/Set Route Items related to task </summary>
        public List<RuleRoutingItemsEntity> RouteItems { get; set; }
    }
}
