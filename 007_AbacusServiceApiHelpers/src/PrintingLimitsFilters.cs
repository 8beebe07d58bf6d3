using System;
using DalvoZa.Business.Entity;
using DalvoZa.Business.Entity.TR;
using DalvoZa.Business.Entity.CM;
using DalvoZa.Business.Entity.SM;

namespace Abacus.ServiceApi.Helpers
{
    /// <summary> Service entity which holds the Printing Limit Filters related data </summary>
    [Serializable]
    public class PrintingLimitsFilters : BaseFilter
    {
        /// <summary> Printing Limit Filter constructor </summary>
        public PrintingLimitsFilters() { }
        /// <summary> Printing Limit Filter constructor </summary>
        /// <param name="activity">Activity object related to task</param>
        public PrintingLimitsFilters(Activity activity) { this.Activity = activity; }

        /// <summary> Activity object related to task </summary>
        public Activity Activity { get; set; }
        /// <summary> User ID related to task </summary>
        public Guid UserId { get; set; }
        /// <summary> User limits run </summary>
        public UserLimitsRunsEntity UserLimitsRun { get; set; }
    }
}
