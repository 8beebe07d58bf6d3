/*
 * Holds a scheduled task's data and reads its XML text blocks as typed objects on demand. Five
 * string properties carry XML (connector, device, pull job, push job and additional info). Each
 * matching typed property is marked XmlIgnore, parses its string with FromXMLToObject on first
 * read, and caches the result in a private field. Only the strings take part in XML serialization,
 * so changes made through a typed object must be written back to its string to survive.
 * WTSTaskDetails exposes its run times as fixed-format text that converts both ways through string
 * properties, and TaskDeviceLog pairs a reference with arbitrary data.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using DalvoZa.Business.Entity.AB;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.SM
{
    /// <summary>
    /// Task Connector Entity
    /// </summary>
    [Serializable]
    [XmlRoot("TasksEntity")]
    public class TasksEntity : BaseEntity
    {
        /// <summary>
        /// Caches for the parsed typed properties below. Each stays null until a read finds
        /// non-empty text, and after that it is reused without looking at the text again.
        /// </summary>
        private TaskCommunicatorEntity communicatorData;
        private TaskDeviceEntity deviceInfoDataEntity;
        private TaskPushJobEntity pushJobInfoDataEntity;
        private TaskPullJobEntity pullJobInfoDataEntity;
        private TaskAdditionalInfoEntity additionalInfoDataEntity;

        /// <summary>
        /// Initializes a new instance of the <see cref="TasksEntity"/> class.
        /// </summary>
        public TasksEntity()
        {
            // Gives every instance a non-null server object. The full constructor chains here and
            // then overwrites it with its taskServer argument, which may be null.
            TaskServer = new ServersEntity();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TasksEntity"/> class.
        /// </summary>
        public TasksEntity(Guid taskID, string name, InputSources jobConnectorType, byte status,
            DateTime createDateUtc, DateTime lastModifiedUtc, List<TaskSchedulesEntity> taskSchedules, ServersEntity taskServer,
            string communicationData, string connectorInfo, string deviceInfo, string importJobInfo, string exportJobInfo, string additionalInfo) : this()
        {
            // Only the raw XML strings are stored here; the typed properties are parsed later, on
            // first read.
            this.TaskID = taskID;
            this.Name = name;
            this.TaskConnectorType = jobConnectorType;
            this.TaskConnectorText = connectorInfo;
            this.DeviceInfo = deviceInfo;
            this.TaskPullJobText = importJobInfo;
            this.TaskPushJobText = exportJobInfo;
            this.TaskAdditionalInfoText = additionalInfo;
            this.Status = status;
            this.CreateDateUtc = createDateUtc;
            this.LastModifiedUtc = lastModifiedUtc;
            this.TaskSchedules = taskSchedules;
            this.TaskServer = taskServer;
        }

        /// <summary>
        /// Gets or sets TaskID.
        /// </summary>
        public Guid TaskID { get; set; }

        /// <summary>
        /// Gets or sets EquipmentID.
        /// </summary>
        public Guid? EquipmentID { get; set; }

        public Guid ServerID { get; set; }

        public Guid CustomFieldID { get; set; }
        /// <summary>
        /// Gets or sets Name.
        /// </summary>
        [Trim()]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets TaskType.
        /// </summary>
        public TaskType TaskType { get; set; }

        /// <summary>
        /// Gets or sets TaskConnectorType.
        /// </summary>
        public InputSources TaskConnectorType { get; set; }

        /// <summary>
        /// Gets or sets Status.
        /// </summary>
        public byte Status { get; set; }

        /// <summary>
        /// Gets or sets CreateDateUtc.
        /// </summary>
        public DateTime CreateDateUtc { get; set; }

        /// <summary>
        /// Gets or sets LastModifiedUtc.
        /// </summary>
        public DateTime LastModifiedUtc { get; set; }

        public int? LastExecutedStatus { get; set; }

        public DateTime? LastExecuted { get; set; }

        [Trim()]
        public string LastExecutedReference { get; set; }

        public long Flags { get; set; }
        public bool ImportEnabled { get; set; }
        public bool ExportEnabled { get; set; }
        public TaskDirectionType TaskDirection { get; set; }

        public List<TaskSchedulesEntity> TaskSchedules { get; set; }

        [Trim()]
        public string PullStatus { get; set; }
        [Trim()]
        public string PushStatus { get; set; }
        [Trim()]
        public string TaskTypeDisplayText { get; set; }
        public bool IsScheduled { get; set; }

        public ServersEntity TaskServer { get; set; }

        [Trim()]
        public string DeviceInfo { get; set; }

        [Trim()]
        public string TaskConnectorText { get; set; }

        [Trim()]
        public string TaskPullJobText { get; set; }

        [Trim()]
        public string TaskPushJobText { get; set; }

        [Trim()]
        public string TaskAdditionalInfoText { get; set; }

        [XmlIgnore()]
        public TaskCommunicatorEntity TaskCommunicatorInfo
        {
            get
            {
                // Parsing happens only when nothing is cached and the text is non-empty, so null
                // or empty text returns null unless the setter stored an object. Once a value is
                // cached, a later change to TaskConnectorText does not change what this returns
                // until the setter is given null.
                if (communicatorData == null && !string.IsNullOrEmpty(this.TaskConnectorText))
                {
                    communicatorData = this.TaskConnectorText.FromXMLToObject<TaskCommunicatorEntity>();
                }
                return communicatorData;
            }
            set
            {
                // Setting the object does not rewrite TaskConnectorText, so the two can disagree.
                // Setting null makes the next read parse the text again.
                communicatorData = value;
            }
        }


        [XmlIgnore()]
        public TaskDeviceEntity TaskDeviceInfo
        {
            get
            {
                // Follows the same lazy parse-and-cache rule as TaskCommunicatorInfo, reading
                // DeviceInfo.
                if (deviceInfoDataEntity == null && !string.IsNullOrEmpty(this.DeviceInfo))
                {
                    deviceInfoDataEntity = this.DeviceInfo.FromXMLToObject<TaskDeviceEntity>();
                }
                return deviceInfoDataEntity;
            }
            set
            {
                deviceInfoDataEntity = value;
            }
        }

        [XmlIgnore()]
        public TaskPushJobEntity TaskPushJobInfo
        {
            get
            {
                // Follows the same lazy parse-and-cache rule, reading TaskPushJobText. The setter
                // does not update that text.
                if (pushJobInfoDataEntity == null && !string.IsNullOrEmpty(this.TaskPushJobText))
                {
                    pushJobInfoDataEntity = this.TaskPushJobText.FromXMLToObject<TaskPushJobEntity>();
                }
                return pushJobInfoDataEntity;
            }
            set
            {
                pushJobInfoDataEntity = value;
            }
        }


        [XmlIgnore()]
        public TaskPullJobEntity TaskPullJobInfo
        {
            get
            {
                // Follows the same lazy parse-and-cache rule, reading TaskPullJobText. The setter
                // does not update that text.
                if (pullJobInfoDataEntity == null && !string.IsNullOrEmpty(this.TaskPullJobText))
                {
                    pullJobInfoDataEntity = this.TaskPullJobText.FromXMLToObject<TaskPullJobEntity>();
                }
                return pullJobInfoDataEntity;
            }
            set
            {
                pullJobInfoDataEntity = value;
            }

        }

        [XmlIgnore()]
        public TaskAdditionalInfoEntity TaskAdditionalInfo
        {
            get
            {
                // Follows the same lazy parse-and-cache rule, reading TaskAdditionalInfoText. The
                // setter does not update that text.
                if (additionalInfoDataEntity == null && !string.IsNullOrEmpty(this.TaskAdditionalInfoText))
                {
                    additionalInfoDataEntity = this.TaskAdditionalInfoText.FromXMLToObject<TaskAdditionalInfoEntity>();
                }
                return additionalInfoDataEntity;
            }
            set
            {
                additionalInfoDataEntity = value;
            }
        }

        /// <summary>
        /// Run history, run status, item state, equipment, billing field info and the device time
        /// difference are all XmlIgnore, so XML deserialization leaves them null or default.
        /// </summary>
        [XmlIgnore()]
        public List<TaskRunHistoryEntity> RunTimeHistories { get; set; }

        [XmlIgnore()]
        public List<TaskRunStatus> RunStatusDetails
        { get; set; }

        /// <summary>
        /// DefaultBilling has no XmlIgnore, so unlike the properties around it, it is written and
        /// read with the task's XML.
        /// </summary>
        public DefaultBillingEntity DefaultBilling { get; set; }

        [XmlIgnore()]
        public TaskItemStates ItemState { get; set; }

        [XmlIgnore()]
        public DalvoZa.Business.Entity.DM.EquipmentEntity EquipmentInfo { get; set; }

        [XmlIgnore()]
        public TaskBillingFieldEntity TaskBillingFieldInfo { get; set; }

        [XmlIgnore()]
        public string DeviceGMTDiff { get; set; }
    }

    [Serializable]
    public class TaskDeviceLog
    {
        [Trim()]
        public string LogReference { get; set; }
        /// <summary>
        /// Typed as object, so it can hold any value and readers must cast it themselves.
        /// </summary>
        public object LogData { get; set; }
    }

    /// <summary>
    /// Run details for a named task, with nullable times mirrored as text through the string
    /// properties below.
    /// </summary>
    [Serializable]
    public class WTSTaskDetails
    {
        [Trim()]
        public string Name { get; set; }

        public DateTime? LastRunTime { get; set; }

        public DateTime? NextRunTime { get; set; }

        public bool Enabled { get; set; }

        public TaskState Status { get; set; }

        /// <summary>
        /// StatusStr is stored on its own and is not derived from Status, so the two can differ.
        /// </summary>
        public string StatusStr { get; set; }

        public string LastRunTimeStr
        {
            get
            {
                // A time in year 2000 or earlier counts as no run and gives null. For example, a
                // default DateTime, whose year is 1, yields null instead of formatted text.
                if (LastRunTime.HasValue && LastRunTime.Value.Year > 2000)
                {
                    return LastRunTime.Value.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                }
                return null;
            }
            set
            {
                // Null or empty text clears the time instead of failing.
                if (string.IsNullOrEmpty(value))
                {
                    LastRunTime = null;
                    return;
                }
                try
                {
                    var culture = System.Globalization.CultureInfo.InvariantCulture;
                    var dateFormates = new string[] { "yyyy-MM-dd HH:mm:ss" };
                    // Both the getter and this parse use the invariant culture, so the text is the
                    // same on every machine. AssumeLocal treats the result as local time.
                    LastRunTime = DateTime.ParseExact(value, dateFormates, culture, System.Globalization.DateTimeStyles.AssumeLocal);
                }
                catch
                {
                    // Text that does not match "yyyy-MM-dd HH:mm:ss" exactly, such as a value
                    // without seconds, sets the time to null instead of throwing.
                    LastRunTime = null;
                }
            }
        }

        public string NextRunTimeStr
        {
            get
            {
                // Unlike LastRunTimeStr, there is no year cutoff here, so a default DateTime is
                // formatted as text rather than returned as null.
                if (NextRunTime.HasValue)
                {
                    return NextRunTime.Value.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                }
                return null;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    NextRunTime = null;
                    return;
                }
                try
                {
                    var culture = System.Globalization.CultureInfo.InvariantCulture;
                    var dateFormates = new string[] { "yyyy-MM-dd HH:mm:ss" };
                    // Parsing matches the LastRunTimeStr setter: same format, invariant culture
                    // and AssumeLocal, and any failure gives null.
                    NextRunTime = DateTime.ParseExact(value, dateFormates, culture, System.Globalization.DateTimeStyles.AssumeLocal);
                }
                catch
                {
                    NextRunTime = null;
                }
            }
        }

        /// <summary>
        /// EnabledStr is a plain stored string with no link to Enabled; setting one does not change
        /// the other.
        /// </summary>
        public string EnabledStr
        { get; set; }

    }
}
