/*
 * Holds one tracked activity and maps it to and from an "activityentity" XML element through
 * XmlSerializer. Each Guid? or DateTime? property has a string twin that XmlSerializer reads and
 * writes as an attribute, and the twin's setter converts the text back into the typed value.
 * DeviceID and UserID are not stored here: they read and write the IDs inside the DeviceInfo and
 * UserInfo objects, which are kept out of the XML. The full constructor puts the media ID and
 * comments into the Billing child rather than onto this object, and creates Billing first if it is
 * missing.
 */
using System;
using System.Xml.Serialization;

using DalvoZa.Common;
using DalvoZa.Business.Entity.DM;
using DalvoZa.Business.Entity.AM;
using DalvoZa.Business.Entity.BI;

namespace DalvoZa.Business.Entity.TR
{
    /// <summary>
    /// Activity Document XML which is contained within activity
    /// </summary>
    /// 
    [Serializable]
    [XmlRoot(ElementName = "activityentity")]
    public class ActivityEntity : BaseEntity
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to build instances while
        /// deserializing.
        /// </summary>
        public ActivityEntity()
        {
        }

        /// <summary>
        /// Copies each argument onto the matching property; PrinterJobId, Charge, PrintActivity,
        /// Notification, SessionID and the rule-tracking flags keep their defaults. The DeviceID
        /// and UserID assignments go through setters that also create DeviceInfo and UserInfo.
        /// </summary>
        public ActivityEntity(Guid activityID, string jobUUID, string jobName, ServiceType serviceType,
            DateTime activityDate, DateTime createDateUtc, DateTime lastModifiedUtc, Guid deviceID, Guid mediaID, Guid userID,
            string machineName, byte trackingMode, string comments, string application, byte billingStatus,
            Guid taskID, byte status, byte jobStatus, short inputSource, string originalMachineName,
            Guid recordedUserID, DateTime recordedDate, double cost, string productCode,
            string description, string unitField)
            : this()
        {
            ActivityID = activityID;
            JobUUID = jobUUID;
            JobName = jobName;
            ServiceType = serviceType;
            ActivityDate = activityDate;
            CreateDateUtc = createDateUtc;
            LastModifiedUtc = lastModifiedUtc;
            // Assigning DeviceID creates a new DevicesEntity in DeviceInfo as a side effect,
            // because the ID lives there.
            DeviceID = deviceID;
            // MediaID Belongs to Activity Billing now based on PR 
            if (Billing == null)
            {
                // Billing must exist before the next line writes mediaID into it; otherwise that
                // line would throw NullReferenceException.
                Billing = new ActivityBillingEntity();
            }
            // The mediaID argument goes only to Billing.MediaID, so the MediaID property on this
            // class stays Guid.Empty after construction.
            Billing.MediaID = mediaID;

            // Like DeviceID, this creates a UsersEntity in UserInfo to hold the ID.
            UserID = userID;
            MachineName = machineName;
            TrackingMode = trackingMode;
            // Comments belong to Activity Billing now based on PR
            Billing.Comments = comments;
            Application = application;
            BillingStatus = billingStatus;
            TaskID = taskID;
            Status = status;
            JobStatus = jobStatus;
            InputSource = inputSource;
            OriginalMachineName = originalMachineName;
            RecordedUserID = recordedUserID;
            RecordedDate = recordedDate;
            Cost = cost;
            ProductCode = productCode;
            Description = description;
            UnitField = unitField;
        }



        /// <summary>
        /// Has no attribute of its own; the "activityid" attribute reaches it through
        /// ActivityIDstr.
        /// </summary>
        public Guid? ActivityID { get; set; }

        /// <summary>
        /// Serialized form of ActivityID; XmlSerializer leaves the attribute out when the getter
        /// returns null.
        /// </summary>
        [XmlAttribute("activityid")]
        public string ActivityIDstr
        {
            get
            {
                return ActivityID?.ToString();
            }
            set
            {
                // Empty or missing text yields Guid.Empty rather than null, so after an empty
                // attribute is read, ActivityID has a value and the getter returns a non-null
                // string.
                if (string.IsNullOrEmpty(value))
                {
                    ActivityID = Guid.Empty;
                }
                else
                {
                    ActivityID = value.AsGuid();
                }
            }
        }

        [XmlAttribute("jobuuid")]
        public string JobUUID { get; set; }

        /// <summary>
        /// Written as the "jobid" attribute, but the full constructor does not set it.
        /// </summary>
        [XmlAttribute("jobid")]
        public string PrinterJobId { get; set; }

        [XmlAttribute("jobname")]
        public string JobName { get; set; }

        [XmlAttribute("servicetype")]
        public ServiceType ServiceType { get; set; }

        /// <summary>
        /// belongs to billing and maintain here until after v2.0
        /// will use media from billing instead
        /// </summary>
        public Guid MediaID { get; set; }

        /// <summary>
        /// Separate from Billing.Comments, which is where the full constructor puts its comments
        /// argument.
        /// </summary>
        public string Comments { get; set; }

        /// <summary>
        /// Backing field shared by ActivityDate and ActivityDateStr, so a change made through
        /// either one shows up in the other.
        /// </summary>
        private DateTime? _ActivityDate;
        [XmlIgnore]
        public DateTime? ActivityDate
        {
            get { return _ActivityDate; }
            set { _ActivityDate = value; }
        }

        [XmlAttribute("activitydate")]
        public string ActivityDateStr
        {
            get
            {
                // Formats with a fixed 24-hour pattern under the invariant culture, so the text
                // does not depend on the machine's culture settings.
                return _ActivityDate?.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    _ActivityDate = null;
                }
                else
                {
                    try
                    {
                        var culture = System.Globalization.CultureInfo.InvariantCulture;
                        string[] formats = { "yyyy-MM-dd HH:mm:ss" };
                        // The text must match the pattern exactly. AssumeLocal treats text without
                        // a zone as local time, and no conversion is applied.
                        _ActivityDate = DateTime.ParseExact(value, formats, culture,
                            System.Globalization.DateTimeStyles.AssumeLocal);
                    }
                    catch
                    {
                        // Any parse failure stores null instead of throwing, so a malformed
                        // attribute quietly drops the date. For example, text with a "T" between
                        // date and time fails the pattern and becomes null.
                        _ActivityDate = null;
                    }
                }
            }
        }

        /// <summary>
        /// UTC creation date
        /// </summary>
        public DateTime? CreateDateUtc { get; set; }

        /// <summary>
        /// Uses the same pattern, AssumeLocal style and fall-back to null as ActivityDateStr.
        /// </summary>
        [XmlAttribute("createdateutc")]
        public string CreateDateUTCStr
        {
            get
            {
                return CreateDateUtc?.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    CreateDateUtc = null;
                }
                else
                {
                    try
                    {
                        var culture = System.Globalization.CultureInfo.InvariantCulture;
                        string[] formats = { "yyyy-MM-dd HH:mm:ss" };
                        CreateDateUtc = DateTime.ParseExact(value, formats, culture,
                            System.Globalization.DateTimeStyles.AssumeLocal);
                    }
                    catch
                    {
                        CreateDateUtc = null;
                    }
                }
            }
        }

        /// <summary>
        /// last modified UTC date
        /// </summary>
        public DateTime LastModifiedUtc { get; set; }

        /// <summary>
        /// Get-only and excluded from XML. DateTime.MinValue, the default for an unset value, gives
        /// an empty string instead of a formatted minimum date. No culture is passed here, unlike
        /// the other date strings.
        /// </summary>
        [XmlIgnore]
        public string LastModifiedUtcStr
        {
            get
            {
                return LastModifiedUtc != DateTime.MinValue
                    ? LastModifiedUtc.ToString("yyyy-MM-dd HH:mm:ss")
                    : string.Empty;
            }
        }

        /// <summary>
        /// Stores the ID in DeviceInfo and reads it from there; with no DeviceInfo the getter gives
        /// null.
        /// </summary>
        public Guid? DeviceID
        {
            get
            {
                return DeviceInfo != null ? DeviceInfo.DeviceID : (Guid?)null;
            }
            set
            {
                // The setter always ensures DeviceInfo exists, even when it is assigned null.
                if (DeviceInfo == null)
                    DeviceInfo = new DevicesEntity();
                // Assigning null does not clear an ID already held in DeviceInfo; only a non-null
                // value overwrites it.
                if (value != null)
                    DeviceInfo.DeviceID = (Guid)value;
            }
        }

        [XmlAttribute("deviceid")]
        public string DeviceIDstr
        {
            get
            {
                return DeviceID?.ToString();
            }
            set
            {
                // Unlike ActivityIDstr, empty text maps to null here, and through the DeviceID
                // setter that leaves any existing DeviceInfo ID unchanged.
                if (string.IsNullOrEmpty(value))
                {
                    DeviceID = null;
                }
                else
                {
                    DeviceID = value.AsGuid();
                }
            }
        }

        /// <summary>
        /// Same delegation as DeviceID, but to UserInfo: null is returned without UserInfo, the
        /// setter creates UserInfo, and a null assignment keeps the old ID.
        /// </summary>
        public Guid? UserID
        {
            get
            {
                return UserInfo != null ? UserInfo.UserID : (Guid?)null;
            }
            set
            {
                if (UserInfo == null)
                    UserInfo = new UsersEntity();
                if (value != null)
                    UserInfo.UserID = (Guid)value;
            }
        }

        [XmlAttribute("userid")]
        public string UserIDstr
        {
            get
            {
                return UserID?.ToString();
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    UserID = null;
                }
                else
                {
                    UserID = value.AsGuid();
                }
            }
        }


        [XmlAttribute("machinename")]
        public string MachineName { get; set; }

        [XmlAttribute("trackingmode")]
        public byte TrackingMode { get; set; }

        [XmlAttribute("sourceapplication")]
        public string Application { get; set; }

        [XmlAttribute("billingstatus")]
        public byte BillingStatus { get; set; }

        public Guid? TaskID { get; set; }

        [XmlAttribute("taskid")]
        public string TaskIDstr
        {
            get
            {
                return TaskID?.ToString();
            }
            set
            {
                // As with ActivityIDstr, empty text stores Guid.Empty rather than null.
                if (string.IsNullOrEmpty(value))
                {
                    TaskID = Guid.Empty;
                }
                else
                {
                    TaskID = value.AsGuid();
                }
            }
        }

        [XmlAttribute("status")]
        public byte Status { get; set; }

        [XmlAttribute("jobstatus")]
        public byte JobStatus { get; set; }

        [XmlAttribute("inputsource")]
        public short InputSource { get; set; }

        /// <summary>
        /// XmlSerializer matches attribute names exactly, so this name must stay as it is written
        /// or existing XML will no longer bind to the property.
        /// </summary>
        [XmlAttribute("orginalmachinename")]
        public string OriginalMachineName { get; set; }

        [XmlIgnore]
        public Guid? RecordedUserID { get; set; }

        [XmlAttribute("recorduserid")]
        public string RecordedUserIDstr
        {
            get
            {
                return RecordedUserID?.ToString();
            }
            set
            {
                // Empty text stores Guid.Empty, as in ActivityIDstr and TaskIDstr.
                if (string.IsNullOrEmpty(value))
                {
                    RecordedUserID = Guid.Empty;
                }
                else
                {
                    RecordedUserID = value.AsGuid();
                }
            }
        }
        /// <summary>
        /// Backing field shared by RecordedDate and RecordedDateStr.
        /// </summary>
        DateTime? _RecordedDate;
        [XmlIgnore]
        public DateTime? RecordedDate
        {
            get { return _RecordedDate; }
            set { _RecordedDate = value; }
        }

        /// <summary>
        /// Unlike the other dates this uses the invariant culture's default format rather than a
        /// fixed pattern, both ways, so the text reads back the same under any culture.
        /// </summary>
        [XmlAttribute("recorddate")]
        public string RecordedDateStr
        {
            get
            {
                return _RecordedDate?.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    _RecordedDate = null;
                }
                else
                {
                    // DateTime.Parse throws FormatException on unreadable text, so unlike
                    // ActivityDateStr and CreateDateUTCStr a bad "recorddate" attribute fails the
                    // whole deserialization.
                    _RecordedDate = DateTime.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
                }
            }
        }

        [XmlAttribute("totalcost")]
        public double Cost { get; set; }

        /// <summary>
        /// Serialized beside Cost, but the full constructor sets only Cost, so Charge stays 0
        /// there.
        /// </summary>
        [XmlAttribute("totalcharge")]
        public double Charge { get; set; }


        /// <summary>
        /// Kept out of the XML; only the user ID reaches the XML, through the "userid" attribute.
        /// </summary>
        [XmlIgnore]
        public UsersEntity UserInfo { get; set; }

        [XmlIgnore]
        public DevicesEntity DeviceInfo { get; set; }

        /// <summary>
        /// Print Document of Print Activity
        /// </summary>
        [XmlElement("document")]
        public PrintActivityEntity PrintActivity { get; set; }

        /// <summary>
        /// List of Billing Document Within Activity
        /// </summary>
        [XmlElement("billinglist")]
        public ActivityBillingEntity Billing { get; set; }

        /// <summary>
        /// Modified User Id
        /// </summary>
        public Guid ModifyBy { get; set; }

        /// <summary>
        /// Use for dynamic custom field in rule condition
        /// </summary>
        [XmlIgnore]
        public int? CallDuration { get; set; }

        /// <summary>
        /// Notification of Rule Action
        /// </summary>
        [XmlElement("notification")]
        public PrintRuleNotificationsEntity Notification { get; set; }

        /// <summary>
        /// last executed rule
        /// </summary>
        [XmlIgnore]
        public string LastExecutedRef { get; set; }

        /// <summary>
        /// To track if rule is executed or not to premit billing
        /// </summary>
        public bool IsRuleMatched { get; set; }

        /// <summary>
        /// To track if job control parameter is processed or not. So the process wont get repeated
        /// </summary>
        public bool IsJobControlProcessed { get; set; }

        /// <summary>
        /// Product Code
        /// </summary>
        [XmlIgnore]
        public string ProductCode { get; set; }

        [XmlIgnore]
        public string Description { get; set; }

        [XmlIgnore]
        public string UnitField { get; set; }

        /// <summary>
        /// Backing field that the ActivityMode getter may overwrite on read.
        /// </summary>
        private ActivityMode _ActivityMode;
        public ActivityMode ActivityMode
        {
            get
            {
                // The first read of a None value stores Unknown, so reading the property changes
                // its state: None goes in and Unknown comes out, on this read and every later one.
                if (_ActivityMode == ActivityMode.None)
                {
                    _ActivityMode = ActivityMode.Unknown;
                }
                return _ActivityMode;
            }
            set
            {
                _ActivityMode = value;
            }
        }

        /// <summary>
        /// Call Session ID
        /// </summary>
        public Guid? SessionID { get; set; }
    }
}
