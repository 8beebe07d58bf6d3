/*
 * Holds the outcome of one round of rule checks as a serializable record: a status and a summary
 * for each of three rule kinds (tracking, device-based and limits), plus the popup queue action
 * and the cost worked out for the current device.
 */
#region Using Directives
using System;
using DalvoZa.Common;
using System.ComponentModel;
using DalvoZa.Business.Entity.BI;
#endregion Using Directives

namespace DalvoZa.Business.Entity.CM
{
    /// <summary>
    /// This class is used to store all results of rule processing.
    /// </summary>
    [Serializable]
    public class ActivityProcessingResults
    {
        /// <summary>
        /// DefaultValue only informs serializers and designers; it does not assign the property,
        /// which starts at the enum's zero value.
        /// </summary>
        [DefaultValue(RuleVerificationStatus.Undefined)]
        public RuleVerificationStatus TrackingRuleStatus { get; set; }
        public RuleResultSummary TrackingRuleSummary { get; set; }
        [DefaultValue(RuleVerificationStatus.Undefined)]
        public RuleVerificationStatus DeviceBasedRuleStatus { get; set; }
        public RuleResultSummary DeviceBasedRuleSummary { get; set; }
        [DefaultValue(RuleVerificationStatus.Undefined)]
        public RuleVerificationStatus LimitsRuleStatus { get; set; }
        public RuleResultSummary LimitsRuleSummary { get; set; }
        public PopupQueueAction PopupAction { get; set; }
        public double CostForCurrentDevice { get; set; }
    }
}
