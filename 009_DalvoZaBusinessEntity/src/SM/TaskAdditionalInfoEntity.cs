/*
 * Models the XML stored under the root "additionalinfo" for a task. Each optional section has its
 * own child element and entity type: settings, cleanup data, audit, pull, push, relay, review set,
 * pending activities, activity summary statistics, network settings and billing calendar import.
 * Source file columns form a "sourcefilecolumns" list of "column" items. A section missing from
 * the XML stays null after deserialization, so readers must check it before use.
 * TaskAdditionalInfoSettingsEntity holds the "settings" section: a job rule, a list of billing
 * items, popup settings and the two manager field value types.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using DalvoZa.Common;
using DalvoZa.Business.Entity.AB;

namespace DalvoZa.Business.Entity.SM
{
    [Serializable]
    [XmlRoot("additionalinfo")]
    public class TaskAdditionalInfoEntity
    {
        /// <summary>
        /// The Type argument names the property's own class, so each element maps to exactly that
        /// class.
        /// </summary>
        [XmlElement("settings", Type = typeof(TaskAdditionalInfoSettingsEntity))]
        public TaskAdditionalInfoSettingsEntity AdditionalInfoSettings
        {
            get;
            set;
        }

        [XmlElement("prcleanup", Type = typeof(TaskAdditionalInfoPREntity))]
        public TaskAdditionalInfoPREntity AdditionalInfoPRCleanupData
        {
            get;
            set;
        }

        [XmlElement("regularcleanup", Type = typeof(TaskAdditionalInfoRegularEntity))]
        public TaskAdditionalInfoRegularEntity AdditionalInfoRegularCleanupData
        {
            get;
            set;
        }

        [XmlElement("audittask", Type = typeof(TaskAdditionalInfoAuditEntity))]
        public TaskAdditionalInfoAuditEntity AdditionalInfoAuditTask
        {
            get;
            set;
        }

        [XmlElement("pull", Type = typeof(TaskAdditionalInfoPullEntity))]
        public TaskAdditionalInfoPullEntity AdditionalInfoPullData
        {
            get;
            set;
        }

        [XmlElement("push", Type = typeof(TaskAdditionalInfoPushEntity))]
        public TaskAdditionalInfoPushEntity AdditionalInfoPushData
        {
            get;
            set;
        }

        /// <summary>
        /// The wrapper element holds the items, as in
        /// &lt;sourcefilecolumns&gt;&lt;column/&gt;…&lt;/sourcefilecolumns&gt;; when the wrapper is
        /// missing, the list stays null.
        /// </summary>
        [XmlArray("sourcefilecolumns")]
        [XmlArrayItem("column", typeof(SourceFileColumnEntity))]
        public List<SourceFileColumnEntity> SourceFileColumns
        {
            get;
            set;
        }

        [XmlElement("relaytask", Type = typeof(TaskAdditionalInfoRelayImportEntity))]
        public TaskAdditionalInfoRelayImportEntity AdditionalInfoRelayImportEntity
        {
            get;
            set;
        }

        /// <summary>
        /// This name, "pendingActivities" and "networkSettings" use camel case, unlike the other
        /// elements; XML names are case-sensitive, so documents must match them exactly.
        /// </summary>
        [XmlElement("reviewSet", Type = typeof(TaskAdditionalInfoReviewSetEntity))]
        public TaskAdditionalInfoReviewSetEntity AdditionalInfoReviewSetData
        {
            get;
            set;
        }

        [XmlElement("pendingActivities", Type = typeof(TaskAdditionalInfoPendingActivities))]
        public TaskAdditionalInfoPendingActivities AdditionalInfoPendingActivities
        {
            get;
            set;
        }

        [XmlElement("activitysummarystatistics", Type = typeof(TaskAdditionalInfoActivitySummaryStatisticsEntity))]
        public TaskAdditionalInfoActivitySummaryStatisticsEntity AdditionalInfoActivitySummaryStatisticsEntity
        {
            get;
            set;
        }
        [XmlElement("networkSettings", Type = typeof(NetworkSettingsEntity))]
        public NetworkSettingsEntity DeviceNetworkSettings
        {
            get;
            set;
        }

        /// <summary>
        /// The element name is spelled "billingcalenderimport", and incoming XML must use that
        /// exact spelling.
        /// </summary>
        [XmlElement("billingcalenderimport", Type = typeof(TaskAdditionalInfoBillingCalenderImportEntity))]
        public TaskAdditionalInfoBillingCalenderImportEntity AdditionalInfoBillingCalenderImportData
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Content of the "settings" element; each part is null when its element is missing.
    /// </summary>
    [Serializable]
    public class TaskAdditionalInfoSettingsEntity
    {
        [XmlElement("job", Type = typeof(TaskAdditionalInfoApplyRuleEntity))]
        public TaskAdditionalInfoApplyRuleEntity AdditionalInfoApplyRule
        {
            get;
            set;
        }

        /// <summary>
        /// Object of list type for billing code record.
        /// </summary>
        [XmlArray("billing")]
        [XmlArrayItem("item", typeof(TaskAdditionalInfoBillingEntity))]
        public List<TaskAdditionalInfoBillingEntity> AdditionalInfoBillings
        {
            get;
            set;
        }

        [XmlElement("popup", Type = typeof(TaskAdditionalInfoPopUpEntity))]
        public TaskAdditionalInfoPopUpEntity AdditionalInfoPopUp
        {
            get;
            set;
        }

        /// <summary>
        /// Defaults to ID as in DataImportCommonFields, which uses the same element names for its
        /// own copies.
        /// </summary>
        [XmlElement("projectmanagerfieldvaluetype")]
        public ManagerFieldValueType ProjectManagerFieldValueType { get; set; } = ManagerFieldValueType.ID;

        [XmlElement("accountmanagerfieldvaluetype")]
        public ManagerFieldValueType AccountManagerFieldValueType { get; set; } = ManagerFieldValueType.ID;
    }
}
