/*
 * Holds the serializable data shapes for scheduled tasks: XML-mapped classes for push-job runtime
 * info, schedule triggers and actions, and per-run history remarks, plus plain entities for
 * billing fields, run-history rows, runtime context, schedule rows and publish results. Two
 * entities, TaskRunHistoryEntity and TaskSchedulesEntity, keep XML in a string property and expose
 * a typed view over it that parses with Common.Extensions.FromXMLToObject on every get and writes
 * back with Common.Extensions.ToXml on set. Beyond constructors that pre-create collections, the
 * only logic is in property accessors that choose what the XML serializer reads and writes.
 */
using System;
using System.Collections.Generic;

namespace DalvoZa.Business.Entity.SM
{
    [System.Serializable()]
    public class TaskPushJobMaintenanceEntity
    {
    }

    /// <summary>
    /// External-program form of a push job: a command and its argument string, each a child
    /// element, with the arguments stored under the element name "agrs".
    /// </summary>
    [System.Serializable()]
    public class TaskPushJobExternalInfoEntity
    {
        [Common.Trim()]
        [System.Xml.Serialization.XmlElement("command")]
        public string Command { get; set; }

        [Common.Trim()]
        [System.Xml.Serialization.XmlElement("agrs")]
        public string CommandArguments { get; set; }

    }

    /// <summary>
    /// Runtime form of a push job: an "assembly" element carrying name and version attributes, a
    /// "class" element carrying method and value attributes, and an "agrs" text element.
    /// </summary>
    [System.Serializable()]
    public class TaskPushJobRunTimeEntity
    {
        [System.Xml.Serialization.XmlElement("assembly", Type = typeof(TaskPushJobInfoRuntimeAssemblyEntity))]
        public TaskPushJobInfoRuntimeAssemblyEntity PushJobInfoRuntimeAssembly { get; set; }

        [System.Xml.Serialization.XmlElement("class", Type = typeof(TaskPushJobInfoRuntimeClassEntity))]
        public TaskPushJobInfoRuntimeClassEntity PushJobInfoRuntimeClass { get; set; }

        [System.Xml.Serialization.XmlElement("agrs")]
        public string Agrs { get; set; }
    }

    [System.Serializable()]
    public class TaskPushJobInfoRuntimeAssemblyEntity
    {
        [Common.Trim()]
        [System.Xml.Serialization.XmlAttribute("name")]
        public string Name { get; set; }

        [Common.Trim()]
        [System.Xml.Serialization.XmlAttribute("version")]
        public string Version { get; set; }
    }

    [System.Serializable()]
    public class TaskPushJobInfoRuntimeClassEntity
    {
        [Common.Trim()]
        [System.Xml.Serialization.XmlAttribute("method")]
        public string Method { get; set; }

        /// <summary>
        /// Maps to the "value" attribute of the class element, not to one named after the property.
        /// </summary>
        [Common.Trim()]
        [System.Xml.Serialization.XmlAttribute("value")]
        public string RuntimeClassName { get; set; }
    }

    /// <summary>
    /// Root of the schedule XML, shaped like &lt;scheduledata&gt;&lt;triggers&gt;&lt;trigger
    /// .../&gt;&lt;trigger .../&gt;&lt;/triggers&gt;&lt;actions&gt;&lt;action
    /// .../&gt;&lt;/actions&gt;&lt;/scheduledata&gt;.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlRoot("scheduledata")]
    public class ScheduleDataEntity
    {
        /// <summary>
        /// Pre-creates both wrappers and their lists, so a new instance can take triggers and
        /// actions through TriggerDetails.Triggers.Add and ActionDetails.Actions.Add without null
        /// checks.
        /// </summary>
        public ScheduleDataEntity()
        {
            TriggerDetails = new ScheduleDataTriggersEntity();
            TriggerDetails.Triggers = new System.Collections.Generic.List<ScheduleDataTriggerDetailEntity>();
            ActionDetails = new ScheduleDataActionsEntity();
            ActionDetails.Actions = new System.Collections.Generic.List<ScheduleDataActionDetailEntity>();
        }

        [System.Xml.Serialization.XmlElement("triggers", Type = typeof(ScheduleDataTriggersEntity))]
        public ScheduleDataTriggersEntity TriggerDetails { get; set; }

        [System.Xml.Serialization.XmlElement("actions", Type = typeof(ScheduleDataActionsEntity))]
        public ScheduleDataActionsEntity ActionDetails { get; set; }
    }

    /// <summary>
    /// XmlElement on the list makes each item a repeated "trigger" element directly inside
    /// "triggers", with no extra wrapper element per list.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType("triggers")]
    public class ScheduleDataTriggersEntity
    {
        [System.Xml.Serialization.XmlElement("trigger")]
        public System.Collections.Generic.List<ScheduleDataTriggerDetailEntity> Triggers { get; set; }
    }

    /// <summary>
    /// One firing rule; Day is free text, and Second, Minute and Hour are plain ints that nothing
    /// in this class range-checks.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlRoot("trigger")]
    public class ScheduleDataTriggerDetailEntity
    {
        [Common.Trim()]
        [System.Xml.Serialization.XmlAttribute("day")]
        public string Day { get; set; }

        [System.Xml.Serialization.XmlAttribute("second")]
        public int Second { get; set; }

        [System.Xml.Serialization.XmlAttribute("minute")]
        public int Minute { get; set; }

        [System.Xml.Serialization.XmlAttribute("hour")]
        public int Hour { get; set; }

        /// <summary>
        /// Defaults to true, so a trigger read from XML without an "enabled" attribute stays
        /// enabled.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("enabled")]
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// The enum itself is skipped by the serializer; ModeInt below carries it in the "mode"
        /// attribute as a number.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Common.ScheduleMode Mode { get; set; }
        /// <summary>
        /// The getter writes Mode.GetHashCode() as the attribute value, and the setter turns the
        /// read number back into the enum through Common.Extensions.ConvertToEnum, so the "mode"
        /// attribute holds a number rather than an enum name.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("mode")]
        public int ModeInt
        {
            get
            {
                return Mode.GetHashCode();
            }
            set
            {
                Mode = Common.Extensions.ConvertToEnum<Common.ScheduleMode>(value);
            }
        }

        /// <summary>
        /// Optional child element; it is null unless the XML has a "forcestop" element or a caller
        /// sets it.
        /// </summary>
        [System.Xml.Serialization.XmlElement("forcestop", Type = typeof(ScheduleDataTriggerForceStopDetailEntity))]
        public ScheduleDataTriggerForceStopDetailEntity ForceStop { get; set; }
    }

    [System.Serializable()]
    [System.Xml.Serialization.XmlRoot("forcestop")]
    public class ScheduleDataTriggerForceStopDetailEntity
    {
        [System.Xml.Serialization.XmlAttribute("minutes")]
        public int Minutes { get; set; }

        /// <summary>
        /// Declared as an int rather than a bool, so the attribute holds a number.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("active")]
        public int Active { get; set; }
    }

    [System.Serializable()]
    [System.Xml.Serialization.XmlType("actions")]
    public class ScheduleDataActionsEntity
    {
        [System.Xml.Serialization.XmlElement("action")]
        public System.Collections.Generic.List<ScheduleDataActionDetailEntity> Actions { get; set; }
    }

    [System.Serializable()]
    [System.Xml.Serialization.XmlRoot("actions")]
    public class ScheduleDataActionDetailEntity
    {
        /// <summary>
        /// Unlike the trigger's numeric "mode", this enum is an attribute itself, so the XML
        /// serializer writes and reads it by member name.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("mode")]
        public Common.ScheduleMode Mode { get; set; }

        [Common.Trim()]
        [System.Xml.Serialization.XmlAttribute("path")]
        public string Path { get; set; }
    }

    /// <summary>
    /// Plain billing record with six paired slots, each a GUID field value and a free-text custom
    /// value; Guid.Empty stands for an unset GUID slot, because the GUID properties are not
    /// nullable.
    /// </summary>
    [System.Serializable()]
    public class TaskBillingFieldEntity
    {
        public int SM_TaskDefaultBillingID { get; set; }
        public System.Guid TaskID { get; set; }
        public System.Guid BillingTypeID { get; set; }

        public System.Guid FieldValueID_1 { get; set; }
        public System.Guid FieldValueID_2 { get; set; }
        public System.Guid FieldValueID_3 { get; set; }
        public System.Guid FieldValueID_4 { get; set; }
        public System.Guid FieldValueID_5 { get; set; }
        public System.Guid FieldValueID_6 { get; set; }

        [Common.Trim()]
        public string FieldValueCustom_1 { get; set; }
        [Common.Trim()]
        public string FieldValueCustom_2 { get; set; }
        [Common.Trim()]
        public string FieldValueCustom_3 { get; set; }
        [Common.Trim()]
        public string FieldValueCustom_4 { get; set; }
        [Common.Trim()]
        public string FieldValueCustom_5 { get; set; }
        [Common.Trim()]
        public string FieldValueCustom_6 { get; set; }

        [Common.Trim()]
        public string Comments { get; set; }
    }

    /// <summary>
    /// Run-history remarks XML with one "tasktype" element and at most one of the two history
    /// blocks, chosen by TaskType.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlRoot("taskrunhistory")]
    public class TaskRemarksDataEntity
    {
        /// <summary>
        /// Declared first, so the serializer writes "tasktype" ahead of the history elements, and
        /// on reading sets TaskType before the setters below test it.
        /// </summary>
        [System.Xml.Serialization.XmlElement("tasktype")]
        public Common.TaskDirectionType TaskType { get; set; }

        /// <summary>
        /// Typed value used in code; the serializer reaches it only through the
        /// _ImportRunHistoryData wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ImportRunHistoryDetails ImportRunHistoryData { get; set; }
        /// <summary>
        /// The getter returns null for export tasks, so their XML has no "importrunhistory" element
        /// even if ImportRunHistoryData is set.
        /// </summary>
        [System.Xml.Serialization.XmlElement("importrunhistory", Type = typeof(ImportRunHistoryDetails))]
        public ImportRunHistoryDetails _ImportRunHistoryData
        {
            get
            {
                if (TaskType == Common.TaskDirectionType.DataExport)
                {
                    return null;
                }
                else
                {
                    return ImportRunHistoryData;
                }
            }
            set
            {
                if (TaskType == Common.TaskDirectionType.DataExport)
                {
                    ImportRunHistoryData = null;
                }

                ImportRunHistoryData = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public ExportRunHistoryDetails ExportRunHistoryData { get; set; }
        /// <summary>
        /// The getter returns null for import tasks, so their XML has no "exportrunhistory"
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlElement("exportrunhistory", Type = typeof(ExportRunHistoryDetails))]
        public ExportRunHistoryDetails _ExportRunHistoryData
        {
            get
            {
                if (TaskType == Common.TaskDirectionType.DataImport)
                {
                    return null;
                }
                else
                {
                    return ExportRunHistoryData;
                }
            }
            // When TaskType is DataImport an incoming export block is dropped and
            // ExportRunHistoryData becomes null; for any other TaskType the value is stored.
            set
            {
                if (TaskType == Common.TaskDirectionType.DataImport)
                {
                    ExportRunHistoryData = null;
                }
                else
                {
                    ExportRunHistoryData = value;
                }
            }
        }
    }

    /// <summary>
    /// Import outcome: a "statistics" element with counters and a "message" element with a
    /// reference number and remarks.
    /// </summary>
    [System.Serializable()]
    public class ImportRunHistoryDetails
    {
        [System.Xml.Serialization.XmlElement("statistics", Type = typeof(ImportRunHistoryStatictics))]
        public ImportRunHistoryStatictics RunHistoryStaticticsData { get; set; }
        [System.Xml.Serialization.XmlElement("message", Type = typeof(ImportRunHistoryMessage))]
        public ImportRunHistoryMessage RunHistoryMessageData { get; set; }
    }

    [System.Serializable()]
    public class ImportRunHistoryStatictics
    {
        /// <summary>
        /// XmlText puts the status string in the text content of the "statistics" element, with the
        /// counters below as its attributes.
        /// </summary>
        [Common.Trim()]
        [System.Xml.Serialization.XmlText]
        public string OverallStatus { get; set; }
        /// <summary>
        /// Not serialized, and nothing here derives it from OverallStatus; callers set the two
        /// separately.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Common.TaskRunHistoryStatus OverallStatusType { get; set; }

        [System.Xml.Serialization.XmlAttribute("totalrecords")]
        public int TotalRecords { get; set; }

        [System.Xml.Serialization.XmlAttribute("totalparsedsuccessfully")]
        public int TotalParsed { get; set; }

        [System.Xml.Serialization.XmlAttribute("totalinserted")]
        public int TotalInserted { get; set; }

        [System.Xml.Serialization.XmlAttribute("totalupdated")]
        public int TotalUpdated { get; set; }

        [System.Xml.Serialization.XmlAttribute("totalparserskipped")]
        public int TotalParserSkipped { get; set; }

        [System.Xml.Serialization.XmlAttribute("totalparserfailed")]
        public int TotalParserFailed { get; set; }

        [System.Xml.Serialization.XmlAttribute("totalfilterdiscarded")]
        public int TotalFilterDiscarded { get; set; }

        [System.Xml.Serialization.XmlAttribute("totalserverprocessskipped")]
        public int TotalServerProcessSkipped { get; set; }

        [System.Xml.Serialization.XmlAttribute("totalserverprocessfailed")]
        public int TotalServerProcessFailed { get; set; }

        [System.Xml.Serialization.XmlAttribute("totalbaddatafromcsvfile")]
        public int TotalDiscardedBadDataFromCSVFile { get; set; }
    }

    [System.Serializable()]
    public class ImportRunHistoryMessage
    {
        [Common.Trim()]
        [System.Xml.Serialization.XmlAttribute("refnumber")]
        public string RefNumber { get; set; }

        [Common.Trim()]
        [System.Xml.Serialization.XmlAttribute("remarks")]
        public string Remarks { get; set; }
    }

    [System.Serializable()]
    public class ExportRunHistoryDetails
    {
        /// <summary>
        /// Each record is written as a repeated "exportrecords" element with no wrapper element
        /// around the list.
        /// </summary>
        [System.Xml.Serialization.XmlElement("exportrecords")]
        public System.Collections.Generic.List<ExportRecordDetails> ExportRecords { get; set; }
    }

    [System.Serializable()]
    public class ExportRecordDetails
    {
        [Common.Trim()]
        [System.Xml.Serialization.XmlAttribute("recordname")]
        public string ExportRecordName { get; set; }

        [Common.Trim()]
        [System.Xml.Serialization.XmlAttribute("status")]
        public string OverallStatus { get; set; }

        [System.Xml.Serialization.XmlAttribute("totalrecords")]
        public int TotalRecords { get; set; }

        [System.Xml.Serialization.XmlAttribute("totalexported")]
        public int TotalExported { get; set; }

        [System.Xml.Serialization.XmlAttribute("totalfailed")]
        public int TotalFailed { get; set; }

        [Common.Trim()]
        [System.Xml.Serialization.XmlAttribute("message")]
        public string ExportMessage { get; set; }
    }

    /// <summary>
    /// One stored run of a task: which task and optional job session, when it ran in UTC, its
    /// result, and the remarks XML.
    /// </summary>
    [System.Serializable()]
    public class TaskRunHistoryEntity : Business.Entity.BaseEntity
    {
        public TaskRunHistoryEntity()
        {
        }

        public System.Guid ID { get; set; }

        public System.Guid TaskID { get; set; }

        /// <summary>
        /// Nullable, so a run can be recorded with no job session.
        /// </summary>
        public System.Nullable<System.Guid> RunJobSessionID { get; set; }

        [Common.Trim()]
        public string Remarks { get; set; }

        public System.DateTime LastRunUtc { get; set; }

        public Common.TaskRunResultStatus ResultStatus { get; set; }

        public byte Status { get; set; }

        /// <summary>
        /// Typed view over Remarks: each get parses the current Remarks text into a new object, so
        /// edits to a returned object are lost unless it is assigned back, which serializes it into
        /// Remarks.
        /// </summary>
        public TaskRemarksDataEntity TaskRemarksDataEntity
        {
            get
            {
                return Common.Extensions.FromXMLToObject<TaskRemarksDataEntity>(Remarks);
            }
            set
            {
                Remarks = Common.Extensions.ToXml(value);
            }
        }
    }

    /// <summary>
    /// Context gathered for one task run: the task, equipment, filters, server endpoint, billing,
    /// account, location and parsing progress.
    /// </summary>
    [System.Serializable()]
    public class TaskRuntimeData
    {
        /// <summary>
        /// Public field, not a property, and the constructor leaves it false.
        /// </summary>
        public bool isRecoveryMode;

        /// <summary>
        /// Creates TaskParsingStatus up front so it is not null on a new instance.
        /// </summary>
        public TaskRuntimeData()
        {
            TaskParsingStatus = new TaskParsingStatus();
        }

        public TasksEntity TaskEntity { get; set; }

        public DalvoZa.Business.Entity.DM.EquipmentEntity EquipmentInfo { get; set; }

        public TaskRunFilters ParsingFilterCriteria { get; set; }

        [Common.Trim()]
        public string ServerIP { get; set; }

        public int PortNo { get; set; }

        public string ExportMessage { get; set; }

        public TaskBillingFieldEntity TaskBillingFieldInfo { get; set; }

        public DalvoZa.Business.Entity.AM.AccountsEntity AccountInfo { get; set; }

        public DalvoZa.Business.Entity.AM.LocationsEntity LocationInfo { get; set; }

        public TaskParsingStatus TaskParsingStatus { get; set; }

        public DalvoZa.Business.Entity.TR.ActivityFilterConditionsEntity FilterConditions { get; set; }
    }


    /// <summary>
    /// One schedule row; ScheduleDataText holds the schedule XML, and ScheduleData is skipped by
    /// the serializer, so only the text form goes out when this entity is serialized.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlRoot("TaskSchedulesEntity")]
    public class TaskSchedulesEntity : Business.Entity.BaseEntity
    {
        /// <summary>
        /// Cache behind ScheduleData; it holds the last set or parsed value.
        /// </summary>
        private ScheduleDataEntity scheduleData;

        public TaskSchedulesEntity()
        {
        }

        public System.Guid TaskID { get; set; }

        [Common.Trim()]
        public string ScheduleDataText { get; set; }

        public Common.TaskDirectionType TaskDirection { get; set; }

        public Common.TaskScheduleStatus ScheduleStatus { get; set; }

        public int ScheduleRetryCount { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public ScheduleDataEntity ScheduleData
        {
            // When ScheduleDataText has content it is parsed again on every read, replacing the
            // cached object. When the text is null or empty, the cached field is returned as is,
            // which is null on a new instance.
            get
            {
                if (string.IsNullOrEmpty(ScheduleDataText) == false)
                {
                    scheduleData = Common.Extensions.FromXMLToObject<ScheduleDataEntity>(ScheduleDataText);
                }

                return scheduleData;
            }
            // Stores the object and at once rewrites ScheduleDataText from it, keeping the two in
            // step; changes made later to the same object reach the text only when it is assigned
            // again.
            set
            {
                scheduleData = value;
                ScheduleDataText = Common.Extensions.ToXml(scheduleData);
            }
        }

        public bool DoNotSchedule { get; set; }

        public bool Enabled { get; set; }

        public byte Status { get; set; }
    }

    /// <summary>
    /// Pairs a task id with a Common.WTSActions value.
    /// </summary>
    [Serializable()]
    public class WTSDSTask
    {
        public Guid TaskId { get; set; }

        public Common.WTSActions WTSOption { get; set; }
    }

    [Serializable()]
    public class TaskPublishStatus
    {
        public String Description { get; set; }

        public string Status { get; set; }

    }

    /// <summary>
    /// Overall publish result string plus one TaskPublishStatus entry per detail line.
    /// </summary>
    [Serializable()]
    public class TaskPublishResult
    {
        /// <summary>
        /// Detail starts as an empty list so callers can add entries without a null check.
        /// </summary>
        public TaskPublishResult()
        {
            Detail = new List<TaskPublishStatus>();
        }

        public string Result { get; set; }

        public List<TaskPublishStatus> Detail { get; set; }

    }
}
