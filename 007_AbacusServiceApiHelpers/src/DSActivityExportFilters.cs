using System;
using DalvoZa.Business.Entity.SM;
using DalvoZa.Common;

namespace Abacus.ServiceApi.Helpers
{
    /// <summary> Service entity which holds the export job related filter data </summary>
    [Serializable]
    public class DSActivityExportFilters : BaseFilter
    {
        /// <summary>
        /// The date range arrives as strings in StartDateStr and EndDateStr. This class neither
        /// parses nor checks their format.
        /// </summary>
        public DSActivityExportFilters() { }

        /// <summary> get startdate as string </summary>
        public string StartDateStr { get; set; }

        /// <summary> get enddate as string </summary>
        public string EndDateStr { get; set; }

        /// <summary> TaskRuntimeData </summary>
        public TaskRuntimeData TaskRuntimeData { get; set; }
        /// <summary> Flag to denote whether export is performed in review settings mode </summary>
        public bool isReviewSetMode { get; set; }
        /// <summary> Defines the module from which the export job logs are generated </summary>
        public BillingCalenderModuleType BillingCalenderModuleType { get; set; }

        /// <summary> Controls the export process to generate different file </summary>
        public bool SegregateBW { get; set; }

    }
}
