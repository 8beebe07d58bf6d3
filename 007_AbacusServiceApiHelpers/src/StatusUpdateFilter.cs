using DalvoZa.Common;
using System;

namespace Abacus.ServiceApi.Helpers
{
    /// <summary>
    /// added class for updating the changes for the BillingCalenderRunStatus and ReviewSettingRunStatus in the Run Job Services
    /// </summary>
    [Serializable()]
    public class StatusUpdateFilter : BaseFilter
    {
        /// <summary>
        /// Id defaults to Guid.Empty. Neither status is nullable, so an unset one holds its enum's
        /// zero value.
        /// </summary>
        public Guid Id { get; set; } = Guid.Empty;
        public BillingCalenderRunStatus BillingCalenderRunStatus { get; set; }
        public ReviewSettingRunStatus ReviewSettingRunStatus { get; set; }
    }
}
