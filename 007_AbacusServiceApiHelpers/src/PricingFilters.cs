using System;
using System.Collections.Generic;
using DalvoZa.Business.Entity;
using DalvoZa.Business.Entity.TR;
using DalvoZa.Business.Entity.BI;

namespace Abacus.ServiceApi.Helpers
{
    /// <summary> Service entity which holds the pricing filter data </summary>
    [Serializable]
    public class PricingFilters : BaseFilter
    {
        /// <summary> Pricing filter constructor </summary>
        public PricingFilters() { }
        /// <summary> Pricing filter constructor </summary>
        /// <param name="activity">Activity object related to task</param>
        public PricingFilters(Activity activity)
        {
            // Only Activity is set. RouteItems stays null, and PricingWithoutRoutingItem and
            // ConsiderLowCostEquipment stay false until the caller assigns them.
            this.Activity = activity;
        }

        /// <summary> Get/true false we have to pricing without routing item </summary>
        public bool PricingWithoutRoutingItem { get; set; }
        /// <summary> Get/Set Activity related to task </summary>
        public Activity Activity { get; set; }
        /// <summary> Get/Set Route Items related to task </summary>
        public List<RuleRoutingItemsEntity> RouteItems { get; set; }
        /// <summary>  Flag to consider low cost equipment  </summary>
        public bool ConsiderLowCostEquipment { get; set; }

    }
}
