using System;
using System.Collections.Generic;

namespace Abacus.ServiceApi.Helpers
{
    /// <summary> Service entity which holds the re-calculating pricing filter data </summary>
    [Serializable]
    public class ReCalculatePricingFilters : BaseFilter
    {
        /// <summary> Re-calculating pricing filter constructor </summary>
        public ReCalculatePricingFilters() { }
        /// <summary> Get Set Device ID </summary>
        public List<Guid> DeviceIds { get; set; }
        /// <summary> Get Set Price Catalog ID </summary>
        public Guid PriceCatalogId { get; set; }
        /// <summary> Get Set Days </summary>
        public int Days { get; set; }
    }
}
