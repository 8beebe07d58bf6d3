using System;

namespace Abacus.ServiceApi.Helpers
{
    /// <summary>
    /// Filters for billing field service
    /// </summary>
    [Serializable()]
    public class BillingFieldFilter : BaseFilter
    {
        /// <summary>
        /// Type of data
        /// </summary>
        public int PredefineType { get; set; } = 0;
    }
}
