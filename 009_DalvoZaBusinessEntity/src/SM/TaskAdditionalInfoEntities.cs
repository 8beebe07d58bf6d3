/*
 * Defines XML-serializable option records attached to a task, one class per kind of option, with
 * nested classes for child elements. XmlSerializer maps each public property to the attribute,
 * element or wrapped array named on it. Properties marked XmlIgnore are enum views over a
 * serialized text field and are parsed with Enum.Parse on each read. Pull and push options share
 * one preconfigure/postconfigure shape. Audit options group several monitor records, and regular
 * options group cleanup records, most of which hold only an Hours value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DalvoZa.Common;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.SM
{
    /// <summary>
    /// Holds one flag. As with every bool attribute in this file, an absent attribute leaves the
    /// property false on read.
    /// </summary>
    [Serializable()]
    public class TaskAdditionalInfoApplyRuleEntity
    {
        public TaskAdditionalInfoApplyRuleEntity()
        {
        }

        [XmlAttribute("applyrules")]
        public bool ApplyRules { get; set; }
    }
    /// <summary>
    /// PreDefinedType and OrderBy are plain ints with no range check here; an absent attribute
    /// reads as 0.
    /// </summary>
    [Serializable()]
    public class TaskAdditionalInfoBillingEntity
    {
        public TaskAdditionalInfoBillingEntity()
        {
        }

        [XmlAttribute("predeftype")]
        public int PreDefinedType { get; set; }

        [XmlAttribute("fieldvalue"), Trim]
        public string FieldValue { get; set; }

        [XmlAttribute("orderby")]
        public int OrderBy { get; set; }
    }
    [Serializable()]
    public class TaskAdditionalInfoPopUpEntity
    {
        public TaskAdditionalInfoPopUpEntity()
        {
        }

        [XmlAttribute("mode"), Trim]
        public string ModeValue { get; set; }

        /// <summary>
        /// Only ModeValue is serialized; this property converts it in both directions.
        /// </summary>
        [XmlIgnore]
        public ShowBillingPopupOption Mode
        {
            get
            {
                // Empty or missing text falls back to UseConfigurationValue. Other text must be a
                // member name or a numeric string, or Enum.Parse throws.
                ShowBillingPopupOption objMode = ShowBillingPopupOption.UseConfigurationValue;
                if (string.IsNullOrEmpty(this.ModeValue) == false)
                {
                    objMode = (ShowBillingPopupOption)Enum.Parse(typeof(ShowBillingPopupOption), this.ModeValue);
                }
                return objMode;
            }
            set
            {
                // The stored text is built from the int value, not the member name, and the
                // getter's Enum.Parse reads it back.
                this.ModeValue = ((int)value).AsString();
            }
        }
    }

    /// <summary>
    /// Groups pull options: two single child elements for the steps before and after, and a wrapped
    /// list of import types.
    /// </summary>
    [Serializable()]
    public class TaskAdditionalInfoPullEntity
    {
        public TaskAdditionalInfoPullEntity()
        {
        }

        [XmlAttribute("enabled")]
        public bool Enabled { get; set; }

        [XmlElement("preconfigure", Type = typeof(TaskAdditionalInfoPullPreConfigEntity))]
        public TaskAdditionalInfoPullPreConfigEntity AdditionalInfoPullPreConfig { get; set; }

        [XmlElement("postconfigure", Type = typeof(TaskAdditionalInfoPullPostConfigEntity))]
        public TaskAdditionalInfoPullPostConfigEntity AdditionalInfoPullPostConfig { get; set; }

        /// <summary>
        /// importtypes is a wrapper element, and each importtype child inside it adds one entry.
        /// There is no initializer, so a new instance has a null list.
        /// </summary>
        [XmlArray("importtypes"), XmlArrayItem("importtype", typeof(TaskAdditionalInfoPullImportTypeConfigEntity))]
        public List<TaskAdditionalInfoPullImportTypeConfigEntity> AdditionalInfoPullImportTypeConfig { get; set; }
    }

    /// <summary>
    /// Both values stay text. SequenceNo is never converted to a number here, and ConnectorType
    /// carries no Trim marker, unlike SequenceNo.
    /// </summary>
    [Serializable()]
    public class TaskAdditionalInfoPullImportTypeConfigEntity
    {
        public TaskAdditionalInfoPullImportTypeConfigEntity()
        {
        }

        [XmlAttribute("connectortype")]
        public string ConnectorType { get; set; }

        [XmlAttribute("sequenceno"), Trim]
        public string SequenceNo { get; set; }
    }

    /// <summary>
    /// The Type text is what gets serialized. PreJobType is an enum view of it that falls back to a
    /// stored value.
    /// </summary>
    [Serializable()]
    public class TaskAdditionalInfoPullPreConfigEntity
    {
        public TaskAdditionalInfoPullPreConfigEntity()
        {
        }

        [XmlAttribute("enabled")]
        public bool Enabled { get; set; }

        [XmlAttribute("type"), Trim]
        public string Type { get; set; }

        /// <summary>
        /// Value returned while Type is empty; it starts at DisplayMessage.
        /// </summary>
        PrePostJobType preJobType = PrePostJobType.DisplayMessage;
        [XmlIgnore]
        public PrePostJobType PreJobType
        {
            get
            {
                // A non-empty Type is parsed on every read and copied into the backing field, so
                // it overrides whatever the setter stored. Unknown non-numeric text throws from
                // Enum.Parse.
                if (string.IsNullOrEmpty(this.Type) == false)
                {
                    preJobType = (PrePostJobType)Enum.Parse(typeof(PrePostJobType), this.Type);
                }
                return preJobType;
            }
            // Changes only the backing field, not Type. Because this property is XmlIgnore, the
            // serialized form still carries Type, and a non-empty Type takes over again on the
            // next read.
            set
            {
                preJobType = value;
            }
        }

        [XmlElement("value"), Trim]
        public string Value { get; set; }
    }

    /// <summary>
    /// Same rules as the pre-configure class: Type wins over the setter whenever Type is non-empty,
    /// and DisplayMessage is the fallback.
    /// </summary>
    [Serializable()]
    public class TaskAdditionalInfoPullPostConfigEntity
    {
        public TaskAdditionalInfoPullPostConfigEntity()
        {
        }

        [XmlAttribute("enabled")]
        public bool Enabled { get; set; }

        [XmlAttribute("type"), Trim]
        public string Type { get; set; }

        PrePostJobType postJobType = PrePostJobType.DisplayMessage;
        [XmlIgnore]
        public PrePostJobType PostJobType
        {
            get
            {
                if (string.IsNullOrEmpty(this.Type) == false)
                {
                    postJobType = (PrePostJobType)Enum.Parse(typeof(PrePostJobType), this.Type);
                }
                return postJobType;
            }
            set
            {
                postJobType = value;
            }
        }

        [XmlElement("value"), Trim]
        public string Value { get; set; }
    }

    /// <summary>
    /// Same shape as the pull options but without import types. The preconfigure and postconfigure
    /// element names match the pull ones but deserialize into the push classes.
    /// </summary>
    [Serializable()]
    public class TaskAdditionalInfoPushEntity
    {
        public TaskAdditionalInfoPushEntity()
        {
        }

        [XmlAttribute("enabled")]
        public bool Enabled { get; set; }

        [XmlElement("preconfigure", Type = typeof(TaskAdditionalInfoPushPreConfigEntity))]
        public TaskAdditionalInfoPushPreConfigEntity AdditionalInfoPushPreConfig { get; set; }

        [XmlElement("postconfigure", Type = typeof(TaskAdditionalInfoPushPostConfigEntity))]
        public TaskAdditionalInfoPushPostConfigEntity AdditionalInfoPushPostConfig { get; set; }
    }

    /// <summary>
    /// Parses exactly like TaskAdditionalInfoPullPreConfigEntity. A set PreJobType survives only
    /// while Type is empty and is never written to XML.
    /// </summary>
    [Serializable()]
    public class TaskAdditionalInfoPushPreConfigEntity
    {
        public TaskAdditionalInfoPushPreConfigEntity()
        {
        }

        [XmlAttribute("enabled")]
        public bool Enabled { get; set; }

        [XmlAttribute("type"), Trim]
        public string Type { get; set; }

        PrePostJobType preJobType = PrePostJobType.DisplayMessage;
        [XmlIgnore]
        public PrePostJobType PreJobType
        {
            get
            {
                if (string.IsNullOrEmpty(this.Type) == false)
                {
                    preJobType = (PrePostJobType)Enum.Parse(typeof(PrePostJobType), this.Type);
                }
                return preJobType;
            }
            set
            {
                preJobType = value;
            }
        }

        [XmlElement("value"), Trim]
        public string Value { get; set; }
    }

    /// <summary>
    /// Parses exactly like TaskAdditionalInfoPullPostConfigEntity. The backing field is returned
    /// only while Type is empty.
    /// </summary>
    [Serializable()]
    public class TaskAdditionalInfoPushPostConfigEntity
    {
        public TaskAdditionalInfoPushPostConfigEntity()
        {
        }

        [XmlAttribute("enabled")]
        public bool Enabled { get; set; }

        [XmlAttribute("type"), Trim]
        public string Type { get; set; }

        PrePostJobType postJobType = PrePostJobType.DisplayMessage;
        [XmlIgnore]
        public PrePostJobType PostJobType
        {
            get
            {
                if (string.IsNullOrEmpty(this.Type) == false)
                {
                    postJobType = (PrePostJobType)Enum.Parse(typeof(PrePostJobType), this.Type);
                }
                return postJobType;
            }
            set
            {
                postJobType = value;
            }
        }

        [XmlElement("value"), Trim]
        public string Value { get; set; }
    }

    /// <summary>
    /// Single-flag record; absent means false.
    /// </summary>
    [Serializable()]
    public class TaskAdditionalInfoReviewSetEntity
    {
        public TaskAdditionalInfoReviewSetEntity()
        {
        }

        [XmlAttribute("enablereviewsetprocess")]
        public bool EnableReviewSetProcess { get; set; }
    }

    [Serializable()]
    public class TaskAdditionalInfoActivitySummaryStatisticsEntity
    {
        public TaskAdditionalInfoActivitySummaryStatisticsEntity()
        {

        }
        [XmlAttribute("enableprocessactivitysummarystatistics")]
        public bool EnableProcessActivitySummaryStatistics { get; set; }
    }

    /// <summary>
    /// Single-flag record; absent means false.
    /// </summary>
    [Serializable()]
    public class TaskAdditionalInfoPendingActivities
    {
        public TaskAdditionalInfoPendingActivities()
        {

        }
        [XmlAttribute("enablenotifypendingactivities")]
        public bool EnableNotifyPendingActivities { get; set; }
    }

    

    [Serializable()]
    public class TaskAdditionalInfoPREntity
    {
        public TaskAdditionalInfoPREntity()
        {
        }

        /// <summary>
        /// DefaultValue(-1) only tells XmlSerializer not to write the attribute when the value is
        /// -1. The property starts at -1, so a new instance or missing attribute gives -1.
        /// </summary>
        [XmlAttribute("hours"), DefaultValue(-1)]
        public int Hours { get; set; } = -1;

        /// <summary>
        /// XML names are case-sensitive, so this one must be written all in lower case.
        /// </summary>
        [XmlAttribute("enabledeletecentralpr")]
        public bool EnableDeleteCentralPR { get; set; }

        /// <summary>
        /// The attribute is named allserver, singular, even though the property is Allservers.
        /// </summary>
        [XmlAttribute("allserver")]
        public bool Allservers { get; set; }

        /// <summary>
        /// servers is a wrapper element, and each servername child adds one string. There is no
        /// initializer, so the list is null on a new instance.
        /// </summary>
        [XmlArray("servers"), XmlArrayItem("servername", typeof(string))]
        public List<string> ServerName { get; set; }
    }

    /// <summary>
    /// Declares no constructor. The initializers set IsAuditActive, ExcludeWeekend and IsNotified
    /// to true, and since they have no DefaultValue marker, all three are always written out.
    /// </summary>
    [Serializable()]
    public class TaskAdditionalInfoAuditEntity
    {
        /// <summary>
        /// Unlike its lower-case siblings, this attribute name is in mixed case, and documents must
        /// spell it exactly that way.
        /// </summary>
        [XmlAttribute("IsAuditActive")]
        public bool IsAuditActive { get; set; } = true;

        /// <summary>
        /// Each monitor record is an optional child element: a null property is left out on save,
        /// and an absent element stays null on read.
        /// </summary>
        [XmlElement("trackingaudit", Type = typeof(TrackingAuditEntity))]
        public TrackingAuditEntity TrackingAudit { get; set; }

        [XmlElement("dataimportaudit", Type = typeof(DataImportAuditEntity))]
        public DataImportAuditEntity DataImportAudit { get; set; }

        [XmlElement("applicationserviceaudit", Type = typeof(ApplicationServiceAuditEntity))]
        public ApplicationServiceAuditEntity ApplicationServiceAudit { get; set; }

        [XmlElement("dispatchserviceaudit", Type = typeof(DispatchServiceAuditEntity))]
        public DispatchServiceAuditEntity DispatchServiceAudit { get; set; }

        [XmlElement("activitydataaudit", Type = typeof(ActivityDataAuditEntity))]
        public ActivityDataAuditEntity ActivityDataAudit { get; set; }

        [XmlElement("pendingactivityhealthmonitor", Type = typeof(PendingActivityHealthMonitorEntity))]
        public PendingActivityHealthMonitorEntity PendingActivityHealthMonitor { get; set; }

        [XmlElement("datarecoveryhealthmonitor", Type = typeof(DataRecoveryHealthMonitorEntity))]
        public DataRecoveryHealthMonitorEntity DataRecoveryHealthMonitor { get; set; }

        [XmlElement("devicetiminghealthmonitor", Type = typeof(DeviceTimingHealthMonitorEntity))]
        public DeviceTimingHealthMonitorEntity DeviceTimingHealthMonitorEntity { get; set; }

        [XmlElement("devicemeterreadaccuracy", Type = typeof(DeviceMeterReadAccuracyEntity))]
        public DeviceMeterReadAccuracyEntity DeviceMeterReadAccuracyEntity { get; set; }

        [XmlAttribute("issendconsolidatedemail")]
        public bool IsSendConsolidatedEmail { get; set; }

        [XmlAttribute("emaillist")]
        public List<string> EmailList { get; set; }

        /// <summary>
        /// XmlSerializer runs the initializer before reading attributes, so a missing attribute
        /// keeps true; only an explicit false turns it off.
        /// </summary>
        [XmlAttribute("excludeweekend")]
        public bool ExcludeWeekend { get; set; } = true;

        /// <summary>
        /// Same as ExcludeWeekend: the value defaults to true and a missing attribute does not
        /// change it.
        /// </summary>
        [XmlAttribute("isnotified")]
        public bool IsNotified { get; set; } = true;

    }

    [Serializable()]
    public class TrackingAuditEntity
    {
        public TrackingAuditEntity()
        {
        }

        [XmlAttribute("deviceidlist"), Trim]
        public List<string> DeviceIdList { get; set; }
    }

    [Serializable()]
    public class DataImportAuditEntity
    {
        public DataImportAuditEntity()
        {
        }

        [XmlAttribute("importtaskidlist"), Trim]
        public List<string> ImportTaskIdList { get; set; }
    }

    [Serializable()]
    public class DeviceAuditEntity
    {
        public DeviceAuditEntity()
        {
        }

        [XmlAttribute("deviceidlist"), Trim]
        public List<string> DeviceIdList { get; set; }
    }


    [Serializable()]
    public class DeviceTimingHealthMonitorEntity
    {
        public DeviceTimingHealthMonitorEntity()
        {
        }

        [XmlAttribute("deviceidlist"), Trim]
        public List<string> DeviceIdList { get; set; }
    }

    /// <summary>
    /// Flags choose which readings are exported or added. DateRangeType is written by XmlSerializer
    /// as the enum member name. The remaining three are plain ints, and nothing here checks that
    /// the minimum threshold stays below the maximum.
    /// </summary>
    [Serializable()]
    public class DeviceMeterReadAccuracyEntity
    {
        public DeviceMeterReadAccuracyEntity()
        {
        }

        [XmlAttribute("isenabledevicemeterreadaccuracy")]
        public bool IsEnableDeviceMeterReadAccuracy { get; set; }

        [XmlAttribute("isexportincorrectreading")]
        public bool IsExportIncorrectReading { get; set; }

        [XmlAttribute("isaddincorrectreading")]
        public bool IsAddIncorrectReading { get; set; }

        [XmlAttribute("isexportnoreading")]
        public bool IsExportNoReading { get; set; }

        [XmlAttribute("isaddabacusovertracking")]
        public bool IsAddAbacusOverTracking { get; set; }

        [XmlAttribute("daterangetype")]
        public ExportMeterReadDateRangeType DateRangeType { get; set; }

        [XmlAttribute("reportgenerationdays")]
        public int ReportGenerationDays { get; set; }

        [XmlAttribute("abacustrackingminthreshold")]
        public int AbacusTrackingMinThreshold { get; set; }

        [XmlAttribute("abacustrackingmaxthreshold")]
        public int AbacusTrackingMaxThreshold { get; set; }
    }

    /// <summary>
    /// Carries no data, like the dispatch, activity data and pending activity records below. Only
    /// whether the element is present, meaning the property is non-null, tells anything.
    /// </summary>
    [Serializable()]
    public class ApplicationServiceAuditEntity
    {
        public ApplicationServiceAuditEntity()
        {
        }
    }

    [Serializable()]
    public class DispatchServiceAuditEntity
    {
        public DispatchServiceAuditEntity()
        {
        }
    }

    [Serializable()]
    public class ActivityDataAuditEntity
    {
        public ActivityDataAuditEntity()
        {
        }
    }

    [Serializable()]
    public class PendingActivityHealthMonitorEntity
    {
        public PendingActivityHealthMonitorEntity()
        {
        }
    }

    /// <summary>
    /// ThresholdValue and RecoveryDays are plain ints that read as 0 when absent; the two device
    /// lists follow.
    /// </summary>
    [Serializable()]
    public class DataRecoveryHealthMonitorEntity
    {
        public DataRecoveryHealthMonitorEntity()
        {
        }

        [XmlAttribute("threshold")]
        public int ThresholdValue { get; set; }

        [XmlAttribute("recoverydays")]
        public int RecoveryDays { get; set; }

        /// <summary>
        /// XmlElement on a list uses no wrapper. Each largeformatdevices element directly under the
        /// parent becomes one entry, and an empty list writes nothing.
        /// </summary>
        [XmlElement("largeformatdevices")]
        public List<LargeFormatDeviceEntity> LargeFormatDevices { get; set; }

        [XmlElement("smallformatdevices")]
        public List<SmallFormatDeviceEntity> SmallFormatDevices { get; set; }
    }

    /// <summary>
    /// Same two fields as SmallFormatDeviceEntity. Manufacturer carries Trim and the id list does
    /// not.
    /// </summary>
    [Serializable()]
    public class LargeFormatDeviceEntity
    {
        public LargeFormatDeviceEntity()
        {
        }

        [XmlAttribute("manufacturer"),Trim]
        public string Manufacturer { get; set; }

        [XmlAttribute("deviceidlist")]
        public List<string> DeviceIdList { get; set; }
    }
    [Serializable()]
    public class SmallFormatDeviceEntity
    {
        public SmallFormatDeviceEntity()
        {
        }

        [XmlAttribute("manufacturer"), Trim]
        public string Manufacturer { get; set; }
        
        [XmlAttribute("deviceidlist")]
        public List<string> DeviceIdList { get; set; }
    }

    /// <summary>
    /// Single-flag record; absent means false.
    /// </summary>
    [Serializable()]
    public class TaskAdditionalInfoBillingCalenderImportEntity
    {
        public TaskAdditionalInfoBillingCalenderImportEntity()
        {

        }
        [XmlAttribute("enablebillingcalendarimport")]
        public bool EnableBillingCalendarImport { get; set; }
    }


    [Serializable()]
    public class TaskAdditionalInfoRegularEntity
    {
        /// <summary>
        /// Each cleanup kind is an optional child element that is omitted when null. The element
        /// names mix naming styles, one camel case and one ending in entity, and must be matched
        /// exactly in the XML.
        /// </summary>
        [XmlElement("databasecleanup", Type = typeof(DataBaseCleanupEntity))]
        public DataBaseCleanupEntity AdditionalInfoDatabaseCleanup { get; set; }

        [XmlElement("taskcleanup", Type = typeof(TaskCleanupEntity))]
        public TaskCleanupEntity AdditionalInfoTaskCleanup { get; set; }

        [XmlElement("applicationlogcleanup", Type = typeof(ApplicationLogCleanupEntity))]
        public ApplicationLogCleanupEntity AdditionalInfoApplicationLogCleanup { get; set; }

        [XmlElement("mellatiasynclogcleanup", Type = typeof(MellatiaSyncLogCleanupEntity))]
        public MellatiaSyncLogCleanupEntity AdditionalInfoMellatiaSyncLogCleanup { get; set; }

        [XmlElement("deleteXeroxDumpLogs", Type = typeof(DeleteXeroxDumpLogCleanupEntity))]
        public DeleteXeroxDumpLogCleanupEntity AdditionalInfoDeleteXeroxDumpLogs { get; set; }

        [XmlElement("synccleanup", Type = typeof(SyncCleanupEntity))]
        public SyncCleanupEntity AdditionalInfoSyncCleanup { get; set; }

        [XmlElement("sessioncleanup", Type = typeof(SessionCleanupEntity))]
        public SessionCleanupEntity AdditionalInfoSessionCleanup { get; set; }

        [XmlElement("scanworkflowcleanup", Type = typeof(ScanWorkFlowCleanupEntity))]
        public ScanWorkFlowCleanupEntity AdditionalInfoScanWorkFlowCleanup { get; set; }

        [XmlElement("mellatiacleanup", Type = typeof(MellatiaCleanupEntity))]
        public MellatiaCleanupEntity AdditionalInfoMellatiaCleanup { get; set; }

        [XmlElement("guestprintcleanup", Type = typeof(GuestPrintCleanupEntity))]
        public GuestPrintCleanupEntity AdditionalInfoGuestPrintCleanup { get; set; }

        [XmlElement("scantodeskcleanup", Type = typeof(ScanToDeskCleanupEntity))]
        public ScanToDeskCleanupEntity AdditionalInfoScanToDeskCleanup { get; set; }

        [XmlElement("recoverycleanup", Type = typeof(RecoveryCleanupEntity))]
        public RecoveryCleanupEntity AdditionalInfoRecoveryCleanup { get; set; }

        [XmlElement("dispatchqueuecleanupentity", Type = typeof(DispatchQueueCleanupEntity))]
        public DispatchQueueCleanupEntity AdditionalInfoDispatchQueueCleanup { get; set; }


    }

    [Serializable()]
    public class DataBaseCleanupEntity
    {
        /// <summary>
        /// Unlike TaskAdditionalInfoPREntity.Hours there is no -1 initializer. A new instance or a
        /// missing attribute therefore gives 0, and 0 is written out on save; only an explicit -1
        /// is skipped.
        /// </summary>
        [XmlAttribute("hours"), DefaultValue(-1)]
        public int Hours { get; set; }

        /// <summary>
        /// The remaining attributes are trimmed text, and none of them is checked or required here.
        /// </summary>
        [XmlAttribute("path"), Trim]
        public string Path { get; set; }

        [XmlAttribute("uploadtype"), Trim]
        public string UploadType { get; set; }

        [XmlAttribute("uploadaddress"), Trim]
        public string UploadAddress { get; set; }

        [XmlAttribute("uploadusername"), Trim]
        public string UploadUsername { get; set; }

        [XmlAttribute("uploadpassword"), Trim]
        public string UploadPassword { get; set; }

        [XmlAttribute("uploadproject"), Trim]
        public string UploadProject { get; set; }

        [XmlAttribute("uploadfolder"), Trim]
        public string UploadFolder { get; set; }

        [XmlAttribute("mellatiamoduletype"), Trim]
        public string MellatiaModuleType { get; set; }
    }

    /// <summary>
    /// Follows the same Hours rule as DataBaseCleanupEntity, as does each single-Hours cleanup
    /// class below it: 0 when new or absent, and -1 omitted on save.
    /// </summary>
    [Serializable()]
    public class TaskCleanupEntity
    {
        [XmlAttribute("hours"), DefaultValue(-1)]
        public int Hours { get; set; }
    }

    [Serializable()]
    public class ApplicationLogCleanupEntity
    {
        [XmlAttribute("hours"), DefaultValue(-1)]
        public int Hours { get; set; }
    }

    [Serializable()]
    public class MellatiaSyncLogCleanupEntity
    {
        [XmlAttribute("hours"), DefaultValue(-1)]
        public int Hours { get; set; }
    }

    [Serializable()]
    public class DeleteXeroxDumpLogCleanupEntity
    {
        [XmlAttribute("hours"), DefaultValue(-1)]
        public int Hours { get; set; }
    }

    [Serializable()]
    public class ScanWorkFlowCleanupEntity
    {
        [XmlAttribute("hours"), DefaultValue(-1)]
        public int Hours { get; set; }
    }

    [Serializable()]
    public class MellatiaCleanupEntity
    {
        [XmlAttribute("hours"), DefaultValue(-1)]
        public int Hours { get; set; }
    }

    [Serializable()]
    public class GuestPrintCleanupEntity
    {
        [XmlAttribute("hours"), DefaultValue(-1)]
        public int Hours { get; set; }
    }

    [Serializable()]
    public class ScanToDeskCleanupEntity
    {
        [XmlAttribute("hours"), DefaultValue(-1)]
        public int Hours { get; set; }
    }

    [Serializable()]
    public class RecoveryCleanupEntity
    {
        [XmlAttribute("hours"), DefaultValue(-1)]
        public int Hours { get; set; }
    }

    /// <summary>
    /// Hours behaves here as in every other cleanup class: only -1 is left out of the XML.
    /// </summary>
    [Serializable()]
    public class DispatchQueueCleanupEntity
    {
        [XmlAttribute("hours"), DefaultValue(-1)]
        public int Hours { get; set; }
    }

    [Serializable()]
    public class SyncCleanupEntity
    {
        [XmlAttribute("hours"), DefaultValue(-1)]
        public int Hours { get; set; }
    }

    [Serializable()]
    public class SessionCleanupEntity
    {
        [XmlAttribute("hours"), DefaultValue(-1)]
        public int Hours { get; set; }
    }

    /// <summary>
    /// The attribute is spelled mailrecipents, and the array item is ImportItem with a capital I.
    /// Both must be matched exactly.
    /// </summary>
    [Serializable()]
    public class TaskAdditionalInfoRelayImportEntity
    {
        [XmlAttribute("taskname"), Trim]
        public string TaskName { get; set; }

        [XmlAttribute("mailrecipents"), Trim]
        public string MailRecipents { get; set; }

        [XmlElement("defaultrelaysettings", Type = typeof(DefaultRelaySettings))]
        public DefaultRelaySettings DefaultRelaySettings { get; set; }

        /// <summary>
        /// importsettings is a wrapper element; it is null on a new instance because there is no
        /// initializer.
        /// </summary>
        [XmlArray("importsettings"), XmlArrayItem("ImportItem", typeof(ImportItem))]
        public List<ImportItem> Importsettings { get; set; }
    }

    /// <summary>
    /// Inherits from BaseEntity. XmlSerializer writes the Guid Id in its standard string form and
    /// ApplicationModule as an enum member name.
    /// </summary>
    [Serializable()]
    public class RemoteApplicationLogEntity : BaseEntity
    {
        [XmlAttribute("id")]
        public Guid Id { get; set; }

        [XmlAttribute("errortext")]
        public string ErrorText { get; set; }

        [XmlAttribute("applicationmodule")]
        public ApplicationModule ApplicationModule { get; set; }
    }

    [Serializable()]
    public class DefaultRelaySettings
    {
        /// <summary>
        /// Two wrapped lists: sourcelist holds source children and resourcefilelist holds
        /// resourcefile children. Both are null until set or read.
        /// </summary>
        [XmlArray("sourcelist"), XmlArrayItem("source", typeof(TaskConnectorSourceDetailEntity))]
        public List<TaskConnectorSourceDetailEntity> SourceList { get; set; }

        [XmlArray("resourcefilelist"), XmlArrayItem("resourcefile", typeof(ResourceFile))]
        public List<ResourceFile> ResourceFileList { get; set; }

        /// <summary>
        /// postprocess reuses the pull post-configuration class, so its Type text and PostJobType
        /// follow the same parsing and fallback rules.
        /// </summary>
        [XmlElement("postprocess", Type = typeof(TaskAdditionalInfoPullPostConfigEntity))]
        public TaskAdditionalInfoPullPostConfigEntity TaskAdditionalInfoPullPostConfigEntity { get; set; }
    }
}
