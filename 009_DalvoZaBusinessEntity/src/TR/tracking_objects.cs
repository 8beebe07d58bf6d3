/*
 * Defines the serializable data carriers for billing activity tracking and for batch exports to an
 * external timesheet system. Activity wraps an ActivityEntity, maps flat fields to XML attributes,
 * and derives display and reference strings from the entity, mostly falling back to empty text
 * when the entity is missing. ActivityList holds activities and filters them by status, treating
 * Pending and ReleasedPartial as pending; it also counts pending items per notify type and
 * collects those marked for archive. The remaining classes are plain shapes for XML or other
 * serialization: batch control, master and detail rows, response messages with errors, connection
 * and sync parameters, a token reply, and a second batch model. In the detail-row classes, the WBS
 * getters truncate values on read.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using DalvoZa.Common;
using DalvoZa.LogManagement;
using DalvoZa.Business.Entity.BI;
using System.Collections;
using System.Xml.Serialization;
using DalvoZa.Business.Entity.resources.Locale;

#region Using Directives
using System.Data;
#endregion

namespace DalvoZa.Business.Entity.TR
{
    #region Activity Class
    /// <summary>
    /// Purpose: To contain one item to be track for billing.
    /// </summary>
    [Serializable, XmlRoot("activity")]
    public class Activity
    {
        /// <summary>
        /// Backing flag for IsSelectedForArchive. It is excluded from XML, so an archive selection
        /// lasts only in memory and is lost when the activity is serialized and read back.
        /// </summary>
        [XmlIgnore]
        bool _bIsSelectedForArchive;

        // Indicates whether this activity is a recovered activity or not.
        [XmlIgnore]
        public bool IsRecoveredActivity = false;
        #region Constructors
        public Activity()
        { }
        #endregion

        #region Properties

        /// <summary>
        /// Nearly every derived property below reads through this entity and guards against null.
        /// Setting IsSelectedForArchive to true, and ActivityList's Remove and GetActivity, need it
        /// to be set.
        /// </summary>
        [XmlElement("activityentity")]
        public ActivityEntity ActivityEntity { get; set; }

        /// <summary>
        /// Holds the track of the last processing event
        /// </summary>
        public string TrackingSource { get; set; }

        /// <summary>
        /// Shared store behind NotifyType and NotifyTypeInt. It defaults to MessageType.start, so
        /// an activity built by code, or read from XML without the notifytype attribute, reports
        /// start.
        /// </summary>
        private MessageType _notifytype = MessageType.start;
        /// <summary>
        /// Equal to MessageType
        /// </summary>
        [XmlIgnore]
        public MessageType NotifyType
        {
            get
            {
                return _notifytype;
            }
            set
            {
                _notifytype = value;
            }
        }
        /// <summary>
        /// Serialized form of NotifyType, written as the integer attribute "notifytype" while the
        /// enum view is ignored. The setter casts any integer straight into the enum without
        /// checking that it names a defined member.
        /// </summary>
        [XmlAttribute("notifytype")]
        public int NotifyTypeInt
        {
            get
            {
                return ((int)_notifytype);
            }
            set
            {
                _notifytype = (MessageType)value;
            }
        }
        [XmlAttribute("flags")]
        public int Flags { get; set; }

        [XmlAttribute("username")]
        public string UserName { get; set; }

        [XmlAttribute("userext")]
        public string UserExt { get; set; }

        [XmlAttribute("devicename")]
        public string DeviceName { get; set; }

        [XmlAttribute("deviceserialno")]
        public string DeviceSerialNo { get; set; }

        [XmlAttribute("medianame")]
        public string MediaName { get; set; }

        [XmlAttribute("billingcode")]
        public string BillingCode { get; set; }

        [XmlAttribute("pagesizename")]
        public string PagesizeName { get; set; }

        [XmlAttribute("jobcontrol")]
        public string JobControl { get; set; }

        /// <summary>
        /// IsProcessed and IsReleased are kept as strings, so their attribute text passes through
        /// unparsed and no boolean meaning is enforced here.
        /// </summary>
        [XmlAttribute("isprocessed")]
        public string IsProcessed { get; set; }

        [XmlAttribute("isreleased")]
        public string IsReleased { get; set; }

        /// <summary>
        /// A public field rather than a property, yet XmlSerializer still writes it as the
        /// isProcessedInSatelliteServer attribute. It starts false.
        /// </summary>
        [XmlAttribute("isProcessedInSatelliteServer")]
        public bool alreadyProcessedInSatelliteServer = false;

        /// <summary>
        /// Shared store behind UnitsInt and Units, defaulting to inch. PageSizeDisplay reads Units
        /// to choose between the mm conversion and inches.
        /// </summary>
        private Units _units = Units.inch;
        /// <summary>
        /// Same pattern as NotifyTypeInt: the integer attribute "units" is what gets serialized,
        /// and the cast in the setter accepts any integer.
        /// </summary>
        [XmlAttribute("units")]
        public int UnitsInt
        {
            get
            {
                return ((int)_units);
            }
            set
            {
                _units = (Units)value;
            }
        }

        [XmlIgnore]
        public Units Units
        {
            get
            {
                return _units;
            }
            set
            {
                _units = value;
            }
        }

        /// <summary>
        /// Formats the entity's Cost with the current culture's currency format, so 12.5 under an
        /// en-US culture gives "$12.50". A missing entity or a negative cost gives an empty string,
        /// so a negative value acts as "no estimate". Assignments are discarded and the value is
        /// always derived.
        /// </summary>
        [XmlIgnore]
        public string EstimatedCostDisplay
        {
            get
            {
                if (ActivityEntity == null)
                {
                    return string.Empty;
                }

                if (ActivityEntity.Cost < 0)
                {
                    return string.Empty;
                }

                return string.Format("{0:C}", ActivityEntity.Cost);
            }
            set
            {
            }
        }

        /// <summary>
        /// Archive selection only holds for print jobs. Setting true stores true only when the
        /// entity's ServiceType is PrintJob and stores false otherwise, while setting false always
        /// clears the flag. ActivityList.ArchivedList collects the activities where this reads
        /// true.
        /// </summary>
        [XmlIgnore]
        public bool IsSelectedForArchive
        {
            get
            {
                return _bIsSelectedForArchive;
            }
            set
            {
                if (value)
                {
                    if (ActivityEntity.ServiceType == ServiceType.PrintJob)
                    {
                        _bIsSelectedForArchive = value;
                    }
                    else
                    {
                        _bIsSelectedForArchive = false;
                    }
                }
                else
                {
                    _bIsSelectedForArchive = value;
                }
            }
        }

        [XmlElement("jobattributes")]
        public RoutingJobAttributeListEntity JobAttributes { get; set; }

        [XmlIgnore]
        public ActivityFinding ActivityFinding { get; set; }

        public Guid? BillingStateID { get; set; }

        /// <summary>
        /// String mirror of BillingStateID, serialized as the "billingstateid" attribute. With no
        /// ID the getter returns null, so XmlSerializer writes no attribute. On input, null or
        /// empty text clears the ID, and any other text goes through the AsGuid extension.
        /// </summary>
        [XmlAttribute("billingstateid")]
        public string BillingStateIDstr
        {
            get
            {
                return BillingStateID == null ? null : BillingStateID.Value.ToString();
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    BillingStateID = null;
                }
                else
                {
                    BillingStateID = value.AsGuid();
                }
            }
        }

        public Guid? EquipmentGroupID { get; set; }
        
        //Added to support Generic Execution
        public Guid? EquipmentID { get; set; }

        //Added to support Generic Execution
        public Guid? EquipmentLocationID { get; set; }

        #region Alias Properties
        /// <summary>
        /// Alias for the entity's JobName, or empty when there is no entity; RefJobName below
        /// yields the same value.
        /// </summary>
        [XmlIgnore]
        public string DocumentName
        {
            get
            {
                if (ActivityEntity != null)
                {
                    return ActivityEntity.JobName;
                }

                return String.Empty;
            }
        }

        /// <summary>
        /// Passes the entity's ActivityDateStr through as it is, with no date formatting done here.
        /// </summary>
        [XmlIgnore]
        public string PrintDate
        {
            get
            {
                if (ActivityEntity != null)
                {
                    return ActivityEntity.ActivityDateStr;
                }

                return String.Empty;
            }
        }

        /// <summary>
        /// Reads the DeviceName attribute on this activity, not anything from the entity.
        /// </summary>
        [XmlIgnore]
        public string PrinterName
        {
            get
            {
                return DeviceName;
            }
        }

        /// <summary>
        /// Empty unless both the entity and its PrintActivity exist. The text then depends on
        /// ServiceType: a duration for Occupancy, and a copies and pages summary for everything
        /// else.
        /// </summary>
        [XmlIgnore]
        public string TotalCopiesDisplay
        {
            get
            {
                if (ActivityEntity == null || ActivityEntity.PrintActivity == null)
                { return String.Empty; }
                StringBuilder sb = new StringBuilder();
                // In the occupancy case Originals is read as a number of seconds and shown as
                // minutes and seconds, using localized unit words from the resource manager.
                if (ActivityEntity.ServiceType == ServiceType.Occupancy)
                {
                    string occupancyStr = string.Empty;
                    // Exact multiples of 60 show minutes only, so 120 gives "2" plus the minutes
                    // text. Zero also lands here and gives "0" plus the minutes text.
                    if (ActivityEntity.PrintActivity.Originals % 60 == 0)
                    {
                        occupancyStr = string.Format("{0} {1}", (ActivityEntity.PrintActivity.Originals / 60), Resource.ResourceManager.GetString("text_minutes"));
                    }
                    else if (ActivityEntity.PrintActivity.Originals > 60)
                    {
                        occupancyStr = string.Format("{0} {1} {2} {3}", (ActivityEntity.PrintActivity.Originals / 60), Resource.ResourceManager.GetString("text_minutes"), (ActivityEntity.PrintActivity.Originals % 60), Resource.ResourceManager.GetString("test_seconds"));
                    }
                    else
                    {
                        occupancyStr = string.Format("{0} {1}", ActivityEntity.PrintActivity.Originals, Resource.ResourceManager.GetString("test_seconds"));
                    }

                    return occupancyStr;
                }
                else
                {
                    // Each label is looked up in the resources and, if the lookup returns null or
                    // empty, falls back to a fixed English word, so missing resource entries still
                    // produce readable text.
                    string copy = Resource.ResourceManager.GetString("string_copy");
                    string copies = Resource.ResourceManager.GetString("string_copies");
                    string color = Resource.ResourceManager.GetString("string_color");
                    string duplex = Resource.ResourceManager.GetString("string_duplex");
                    string page = Resource.ResourceManager.GetString("string_page");
                    string pages = Resource.ResourceManager.GetString("string_pages");
                    if (string.IsNullOrEmpty(copy))
                    {
                        copy = "copy";
                    }
                    if (string.IsNullOrEmpty(copies))
                    {
                        copies = "copies";
                    }
                    if (string.IsNullOrEmpty(color))
                    {
                        color = "color";
                    }
                    if (string.IsNullOrEmpty(duplex))
                    {
                        duplex = "duplex";
                    }
                    if (string.IsNullOrEmpty(page))
                    {
                        page = "page";
                    }
                    if (string.IsNullOrEmpty(pages))
                    {
                        pages = "pages";
                    }

                    // Copy and page words are singular only when the count is exactly 1, and the
                    // color and duplex words never change. For example, Copies 2, Originals 1,
                    // TotalColorPages 0 and TotalDuplexPages 1 give "2 copies, 1 page ( 0 color 1
                    // duplex )".
                    return String.Format("{0} {1}, {2} {3} ( {4} {5} {6} {7} )",
                       ActivityEntity.PrintActivity.Copies, ActivityEntity.PrintActivity.Copies == 1 ? copy : copies,
                       ActivityEntity.PrintActivity.Originals, ActivityEntity.PrintActivity.Originals == 1 ? page : pages,
                       ActivityEntity.PrintActivity.TotalColorPages, color,
                       ActivityEntity.PrintActivity.TotalDuplexPages, duplex
                      );
                }
            }
        }
        #endregion

        [XmlIgnore]
        public string PageSizeDisplay
        {
            get
            {
                if (ActivityEntity == null || ActivityEntity.PrintActivity == null)
                { return String.Empty; }

                // Width and Length are each divided by 254 and shown with "#.##", so a zero part
                // prints as an empty string, not "0". The suffix comes from Units, and for "mm"
                // the inch value is multiplied by 25.4.
                double width = ActivityEntity.PrintActivity.Width / 254d * (Units == Units.mm ? 25.4d : 1d);
                double length = ActivityEntity.PrintActivity.Length / 254d * (Units == Units.mm ? 25.4d : 1d);

                // Example: Width 2159 and Length 2794 give "8.5 x 11 in" with inch units, and
                // "215.9 x 279.4 mm" with mm units.
                return String.Format("{0} x {1} {2}",
                    width.ToString("#.##"), length.ToString("#.##"), Units == Units.mm ? "mm" : "in");
            }
        }

        /// <summary>
        /// Converts the entity's numeric JobStatus to the enum only when that number is a defined
        /// ActivityStatus member. An unknown number, or a missing entity, reads as Pending. The
        /// setter stores the enum as a byte and does nothing when there is no entity.
        /// </summary>
        public ActivityStatus ActivityJobStatus
        {
            get
            {
                ActivityStatus status = ActivityStatus.Pending;

                if (ActivityEntity != null)
                {
                    int statint = ActivityEntity.JobStatus;
                    if (Enum.IsDefined(typeof(ActivityStatus), statint))
                    {
                        status = (ActivityStatus)ActivityEntity.JobStatus;
                    }
                }

                return status;
            }
            set
            {
                if (ActivityEntity != null)
                {
                    ActivityEntity.JobStatus = (byte)value;
                }
            }
        }

        [XmlIgnore]
        public bool FromOldWebServiceBP { get; set; }

        /// <summary>
        /// The Ref properties from here on return string forms of entity values, each empty rather
        /// than null when no entity is attached; the identifier ones use Convert.ToString.
        /// </summary>
        [XmlIgnore]
        public string RefJobUUID
        {
            get
            {
                string jobuuid = string.Empty;
                if (ActivityEntity != null)
                {
                    jobuuid = ActivityEntity.JobUUID;
                }

                return jobuuid;
            }
        }

        [XmlIgnore]
        public string RefJobName
        {
            get
            {
                string jobname = string.Empty;
                if (ActivityEntity != null)
                {
                    jobname = ActivityEntity.JobName;
                }

                return jobname;
            }
        }

         [XmlIgnore]
        public string RefActivityID
        {
            get
            {
                string actID = string.Empty;
                if (ActivityEntity != null)
                {
                    actID = Convert.ToString(ActivityEntity.ActivityID);
                }

                return actID;
            }
        }

        [XmlIgnore]
        public string RefUserID
        {
            get
            {
                string userid = string.Empty;
                if (ActivityEntity != null)
                {
                    userid = Convert.ToString(ActivityEntity.UserID);
                }

                return userid;
            }
        }

        /// <summary>
        /// Prefers the activity's own UserName, and only when that is null or empty falls back to
        /// the entity's UserInfo.UserName. Unlike its siblings, it returns null when UserName is
        /// null and no fallback is available.
        /// </summary>
        [XmlIgnore]
        public string RefUserName
        {
            get
            {
                string username = UserName;

                if (string.IsNullOrEmpty(username) && ActivityEntity != null && ActivityEntity.UserInfo != null)
                {
                    username = ActivityEntity.UserInfo.UserName;
                }

                return username;
            }
        }

        [XmlIgnore]
        public string RefDeviceID
        {
            get
            {
                string deviceId = string.Empty;
                if (ActivityEntity != null)
                {
                    deviceId = Convert.ToString(ActivityEntity.DeviceID);
                }

                return deviceId;
            }
        }

        /// <summary>
        /// Runtime-only processing markers and a port number, all excluded from XML.
        /// </summary>
        [XmlIgnore]
        public bool IsUserAlreadyProcessed { get; set; }
        [XmlIgnore]
        public bool IsMachineAlreadyProcessed { get; set; }
        [XmlIgnore]
        public int MachinePort { get; set; }
        #endregion
    }
    #endregion

    #region Classes
    /// <summary>
    /// Carries rule and limit context alongside an activity during processing. The constructor
    /// creates an empty RulesActions dictionary, so callers can add entries at once, while
    /// ValidatedRules and the entity references start null. Only RuleQuota, IsLimitCostWise,
    /// UserLimitRun and PromptFlag are left open to XML serialization.
    /// </summary>
    [Serializable]
    public class AdditionalProcessingData
    {
        public AdditionalProcessingData()
        {
            RulesActions = new Dictionary<RuleType, RuleActionsEntity>();
        }
        public int RuleQuota { get; set; }
        public bool IsLimitCostWise { get; set; }
        [XmlIgnore]
        public Dictionary<RuleType, RuleActionsEntity> RulesActions { get; set; }
        [XmlIgnore]
        public Business.Entity.CM.ActivityProcessingResults ProcessingInfo { get; set; }

        [XmlIgnore]
        public List<RulesEntity> ValidatedRules { get; set; }

        [XmlIgnore]
        public Business.Entity.CM.UserLimits UserLimit { get; set; }
        public CM.UserLimitsRunsEntity UserLimitRun { get; set; }
        // Determines whether to prompt user upon activity tracking
        public int PromptFlag { get; set; }
        [XmlIgnore]
        public DalvoZa.Business.Entity.DM.DevicePrintQueuesEntity ActivityDevicePrintQueue { get; set; }
        [XmlIgnore]
        public DalvoZa.Business.Entity.DM.EquipmentEntity ActivityEquipment { get; set; }
    }
    #endregion
    #region Activity List
    /// <summary>
    /// Serialized as type "activities", with each activity written as a repeated "activity" element
    /// and no extra wrapper element.
    /// </summary>
    [Serializable, XmlType("activities")]
    public class ActivityList
    {
        #region Constructors
        /// <summary>
        /// Leaves ActList null. The properties below check for that, but Remove and GetActivity
        /// need the list to be assigned first.
        /// </summary>
        public ActivityList()
        { }

        public ActivityList(List<Activity> list)
        {
            ActList = list;
        }
        #endregion

        [XmlElement("activity")]
        public List<Activity> ActList { get; set; }

        /// <summary>
        /// Removes the first activity whose entity ActivityID equals id; the type argument plays no
        /// part in the match. The break straight after Remove matters: changing a List during
        /// foreach makes the enumerator throw on its next step. Every activity visited must have an
        /// entity.
        /// </summary>
        public void Remove(Guid id, MessageType type)
        {
            foreach (Activity act in ActList)
            {
                if (act.ActivityEntity.ActivityID == id)
                {
                    ActList.Remove(act);
                    break;
                }
            }
        }

        /// <summary>
        /// Linear search that returns the first activity whose entity has this ActivityID, or null
        /// when none does.
        /// </summary>
        public Activity GetActivity(Guid id)
        {
            foreach (Activity act in ActList)
            {
                if (act.ActivityEntity.ActivityID == id)
                {
                    return act;
                }
            }

            return null;
        }


        /// <summary>
        /// Returns true at the first Pending or ReleasedPartial activity, and false for a null or
        /// empty list. Status is read through ActivityJobStatus, so an activity without an entity
        /// counts as Pending.
        /// </summary>
        [XmlIgnore]
        public bool HasPendingActivities
        {
            get
            {
                if (ActList != null)
                {
                    foreach (Activity act in ActList)
                    {
                        if (act.ActivityJobStatus == ActivityStatus.Pending
                            || act.ActivityJobStatus == ActivityStatus.ReleasedPartial)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Uses the same filter as HasPendingActivities but builds the list lazily on the first
        /// match. It returns null, not an empty list, when nothing is pending or ActList is null,
        /// so callers must check for null.
        /// </summary>
        [XmlIgnore]
        public IList<Activity> PendingActivities
        {
            get
            {

                IList<Activity> list = null;
                if (ActList != null)
                {
                    foreach (Activity act in ActList)
                    {
                        if (act.ActivityJobStatus == ActivityStatus.Pending
                            || act.ActivityJobStatus == ActivityStatus.ReleasedPartial)
                        {
                            if (list == null)
                            {
                                list = new List<Activity>();
                            }

                            list.Add(act);
                        }
                    }
                }

                return list;
            }
        }

        /// <summary>
        /// Counts pending activities per NotifyType in a Hashtable keyed by the boxed enum, which
        /// compares by value. For example, two pending start activities and one pending activity of
        /// another type give two entries with counts 2 and 1. It is never null, only empty.
        /// </summary>
        [XmlIgnore]
        public Hashtable DistinctPendingList
        {
            get
            {
                Hashtable htNotifyTypesAndCount = new Hashtable();
                if (ActList != null)
                {
                    foreach (Activity act in ActList)
                    {
                        if (act.ActivityJobStatus == ActivityStatus.Pending
                            || act.ActivityJobStatus == ActivityStatus.ReleasedPartial)
                        {
                            // The counter restarts for each activity: a new key is stored with 1,
                            // and an existing key has its stored count read back and incremented.
                            int iCount = 0;
                            if (!htNotifyTypesAndCount.ContainsKey(act.NotifyType))
                            {
                                iCount++;
                                htNotifyTypesAndCount.Add(act.NotifyType, iCount);
                            }
                            else
                            {
                                iCount = (int)htNotifyTypesAndCount[act.NotifyType];
                                iCount++;
                                htNotifyTypesAndCount[act.NotifyType] = iCount;
                            }
                        }
                    }
                }

                return htNotifyTypesAndCount;
            }
        }

        /// <summary>
        /// Returns a new list of the activities whose IsSelectedForArchive is true, which is empty
        /// when none are selected. It returns null only when ActList itself is null.
        /// </summary>
        [XmlIgnore]
        public IList<Activity> ArchivedList
        {
            get
            {
                if (this.ActList != null)
                {
                    var list = from a in this.ActList
                               where a.IsSelectedForArchive == true
                               select a;

                    if (list != null)
                    {
                        return list.ToList<Activity>();
                    }
                }

                return null;
            }
        }
    }
    #endregion
    #region Models for deltek timesheet export

    #region RECS
    /// <summary>
    /// Root envelope holding a single REC, whose control, master and detail sections are written as
    /// nested elements in that order.
    /// </summary>
    [Serializable]
    [XmlRoot("RECS")]
    public class RECS
    {
        [XmlElement("REC")]
        public REC REC { get; set; }
    }
    [Serializable]
    [XmlRoot("REC")]
    public class REC
    {
        [XmlElement("upControl")]
        public UpControl upControl { get; set; }

        [XmlElement("upMaster")]
        public UpMaster upMaster { get; set; }

        [XmlElement("upDetail")]
        public UpDetail upDetail { get; set; }
    }
    #endregion

    #region upControl class
    /// <summary>
    /// The name, alias and keys fields are fixed defaults written as attributes, with keys naming
    /// the columns that identify a row. The data itself sits in the single ROW child.
    /// </summary>
    [Serializable]
    [XmlRoot("upControl")]
    public class UpControl
    {
        [XmlAttribute("name")]
        public string name = "upControl";
        [XmlAttribute("alias")]
        public string alias = "upControl";
        [XmlAttribute("keys")]
        public string keys = "Batch";

        [XmlElement("ROW")]
        public UpControlROW ROW { get; set; }
    }

    [Serializable]
    public class UpControlROW
    {
        /// <summary>
        /// Every row defaults to the "INSERT" transaction type attribute. The string properties
        /// below are written as child elements named after each property.
        /// </summary>
        [XmlAttribute("tranType")]
        public string tranType = "INSERT";

        public string Batch { get; set; }
        public string Recurring { get; set; }
        public string Creator { get; set; }
        public string Period { get; set; }
        public string EndDate { get; set; }
        public string Total { get; set; }
        public string PostSeq { get; set; }
        public string Company { get; set; }
        public string SubmittedDate { get; set; }
    }
    #endregion

    #region upMaster
    /// <summary>
    /// Same layout as the control section, but with a two-column key of Batch and RefNo.
    /// </summary>
    [Serializable]
    [XmlRoot("upMaster")]
    public class UpMaster
    {
        [XmlAttribute("name")]
        public string name = "upMaster";
        [XmlAttribute("alias")]
        public string alias = "upMaster";
        [XmlAttribute("keys")]
        public string keys = "Batch,RefNo";

        [XmlElement("ROW")]
        public UpMasterROW ROW { get; set; }
    }
    [Serializable]
    public class UpMasterROW
    {
        [XmlAttribute("tranType")]
        public string tranType = "INSERT";

        public string Batch { get; set; }
        /// <summary>
        /// Work sheet EMP-CONTAINERID
        /// </summary>
        public string RefNo { get; set; }
        public string Posted { get; set; }
        public string CurrencyExchangeOverrideDate { get; set; }
        public string Status { get; set; }
        public string AuthorizedBy { get; set; }
        public string RejectReason { get; set; }
        public string ModUser { get; set; }        
    }
    #endregion

    #region upDetail
    /// <summary>
    /// Holds many rows: the list is written as repeated ROW elements with no wrapper, keyed by
    /// Batch, RefNo and PKey.
    /// </summary>
    [Serializable]
    [XmlRoot("upDetail")]
    public class UpDetail
    {
        [XmlAttribute("name")]
        public string name = "upDetail";
        [XmlAttribute("alias")]
        public string alias = "upDetail";
        [XmlAttribute("keys")]
        public string keys = "Batch,RefNo,PKey";

        [XmlElement("ROW")]
        public List<UpDetailROW> ROWS { get; set; }
    }
    [Serializable]
    public class UpDetailROW
    {
        [XmlAttribute("tranType")]
        public string tranType = "INSERT";

        public string Batch { get; set; }
        public string RefNo { get; set; }
        public string PKey { get; set; }
        public string Seq { get; set; }
        public string TransDate { get; set; }
        /// <summary>
        /// Max length is 30
        /// </summary>
        private string _ws1;
        /// <summary>
        /// Truncation happens on read: the full text stays in _ws1, and the getter returns at most
        /// the first 30 characters, so the serializer writes the shortened value. A 35-character
        /// value comes back as its first 30 characters, and null stays null.
        /// </summary>
        public string WBS1 {
            get
            {
                return _ws1?.Length > 30 ? _ws1.Substring(0, 30) : _ws1;
            }
            set => _ws1 = value;
        }
        /// <summary>
        /// Max length is 7
        /// </summary>
        private string _ws2;
        /// <summary>
        /// Same read-time truncation at 7 characters, so "ABCDEFGHIJ" comes back as "ABCDEFG".
        /// </summary>
        public string WBS2
        {
            get
            {
                return _ws2?.Length > 7 ? _ws2.Substring(0, 7) : _ws2;
            }
            set => _ws2 = value;
        }
        /// <summary>
        /// Max length is 7
        /// </summary>
        private string _ws3;
        /// <summary>
        /// Same 7-character read-time truncation as WBS2.
        /// </summary>
        public string WBS3
        {
            get
            {
                return _ws3?.Length > 7 ? _ws3.Substring(0, 7) : _ws3;
            }
            set => _ws3 = value;
        }
        public string Unit { get; set; }
        public string TableNo { get; set; }
        public string Account { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Decimal
        /// </summary>
        public string Quantity { get; set; }
        public string CurrencyExchangeOverrideRate { get; set; }
        public string Employee { get; set; }
        public string EmployeeCompany { get; set; }
    }
    #endregion
    #region Connection Class
    /// <summary>
    /// Connection settings read from or written to a "VisionConnInfo" element. Every value,
    /// including integratedSecurity, is held as a string and left unparsed here.
    /// </summary>
    [Serializable]
    [XmlRoot("VisionConnInfo")]
    public class DeltekVisionConnInfo
    {
        [XmlElement("databaseDescription")]
        public string databaseDescription { get; set; }

        [XmlElement("userName")]
        public string userName { get; set; }

        [XmlElement("userPassword")]
        public string userPassword { get; set; }

        [XmlElement("integratedSecurity")]
        public string integratedSecurity { get; set; }
    }
    #endregion
    #region Vision Batch Message
    /// <summary>
    /// Reply shape with a return code and description, plus an optional Detail that can hold a
    /// validation result and an ERRORS block.
    /// </summary>
    [Serializable]
    [XmlRoot("DLTKVisionMessage")]
    public class DLTKVisionMessage
    {
        [XmlElement("ReturnCode")]
        public string ReturnCode { get; set; }

        [XmlElement("ReturnDesc")]
        public string ReturnDesc { get; set; }

        [XmlElement("Detail")]
        public DeltekDetail Detail { get; set; }
    }
    [Serializable]
    public class DeltekDetail
    {
        [XmlElement("ValidationResult")]
        public DeltekValidationResult ValidationResult { get; set; }

        [XmlElement("ERRORS")]
        public Errors Errors { get; set; }
    }
    /// <summary>
    /// The list is written as repeated ERROR elements with no extra wrapper inside ERRORS.
    /// </summary>
    [Serializable]
    public class Errors
    {
        [XmlElement(ElementName = "ERROR")]
        public List<Error> Error { get; set; }
    }
    /// <summary>
    /// Severity and Hresult are integers, so deserializing text in those elements that is not a
    /// valid integer makes XmlSerializer throw instead of keeping the raw string.
    /// </summary>
    [Serializable]
    public class Error
    {
        [XmlElement(ElementName = "MODULE")]
        public string Module { get; set; }
        [XmlElement(ElementName = "FUNC")]
        public string Func { get; set; }
        [XmlElement(ElementName = "TABLE")]
        public string Table { get; set; }
        [XmlElement(ElementName = "PKEY")]
        public string Pkey { get; set; }
        [XmlElement(ElementName = "COL")]
        public string Col { get; set; }
        [XmlElement(ElementName = "DESC")]
        public string Desc { get; set; }
        [XmlElement(ElementName = "SEVERITY")]
        public int Severity { get; set; }
        [XmlElement(ElementName = "STACKTRACE")]
        public string StackTrace { get; set; }
        [XmlElement(ElementName = "QUERY")]
        public string Query { get; set; }
        [XmlElement(ElementName = "NAME")]
        public string Name { get; set; }
        [XmlElement(ElementName = "HRESULT")]
        public int Hresult { get; set; }
    }
    /// <summary>
    /// Each validation message is a repeated "Message" element, and every field inside it,
    /// including RowNum, is kept as a string.
    /// </summary>
    [Serializable]
    public class DeltekValidationResult
    {
        [XmlElement("Message")]
        public List<DeltekMessage> Message { get; set; }
    }
    [Serializable]
    public class DeltekMessage
    {
        [XmlElement("Table")]
        public string Table { get; set; }

        [XmlElement("Column")]
        public string Column { get; set; }

        [XmlElement("ColValue")]
        public string ColValue { get; set; }

        [XmlElement("RowNum")]
        public string RowNum { get; set; }

        [XmlElement("PrimaryRecKeyVal")]
        public string PrimaryRecKeyVal { get; set; }

        [XmlElement("MsgCode")]
        public string MsgCode { get; set; }

        [XmlElement("MsgDesc")]
        public string MsgDesc { get; set; }
    }
    #endregion
    #region Account Synchronization Class
    /// <summary>
    /// Parameter bag for account synchronization, not marked Serializable. isCheckStructure is a
    /// public field that starts false, and the other members keep their type defaults until
    /// assigned.
    /// </summary>
    public class ParamObject
    {
        public bool isCheckStructure = false;
        public ColumnDelimiterType delimiterType { get; set; }
        public AccountSyncApiType apiType { get; set; }
        public string apiTypeText { get; set; }
        public string userName { get; set; }
        public string passWord { get; set; }
        /// <summary>
        /// SageX3 API
        /// Webservice URL, SQL Connection String, File Path 
        /// </summary>
        public string apiUrl { get; set; }
        public string DBName { get; set; }
        public string query { get; set; }
        /// <summary>
        /// Deltek API
        /// </summary>
        public string GrantType { get; set; }
        /// <summary>
        /// Deltek API
        /// </summary>
        public string Integrated { get; set; }
        /// <summary>
        /// Deltek API
        /// </summary>
        public string ClientId { get; set; }
        /// <summary>
        /// Deltek API
        /// </summary>
        public string ClientSecret { get; set; }
        /// <summary>
        /// This is used to determind if console app is
        /// called and used by windows service.
        /// It tells the console app whether to use parameters from
        /// command line or config file.
        /// </summary>
        public bool isRunFromConfigFile { get; set; }
        public ImportItemType importItemType { get; set; }
        public int chunkSize { get; set; }
        public string filePath { get; set; }
    }
    /// <summary>
    /// The snake_case names match the field names of a standard OAuth 2.0 token reply, so a
    /// name-matching deserializer can fill this class directly. expires_in is kept as a string and
    /// not converted to a number here.
    /// </summary>
    [Serializable]
    public class TokenInfo
    {
        public TokenInfo()
        {
        }
        public string access_token { get; set; }
        public string token_type { get; set; }
        public string expires_in { get; set; }
        public string refresh_token { get; set; }
    }
    #endregion
    #region Vantage Batch message
    /// <summary>
    /// A second batch model with no XML attributes, so there are no name, alias, keys or tranType
    /// values. Master and detail rows are held as lists on the control object instead of as
    /// separate sections, and it adds Selected, Description, Diary and DiaryNo.
    /// </summary>
    [Serializable]
    public class UpControlVantage
    {
        public string Batch { get; set; }
        public string Recurring { get; set; }
        public string Selected { get; set; }
        public string Creator { get; set; }
        public string Period { get; set; }
        public string EndDate { get; set; }
        public string Total { get; set; }
        public string Description { get; set; }
        public string Company { get; set; }
        public string Diary { get; set; }
        public string DiaryNo { get; set; }
        public List<UpMasterROWVantage> upMaster { get; set; }
        public List<UpDetailROWVantage> upDetail { get; set; }
    }
    /// <summary>
    /// Mirrors UpMasterROW without the tranType attribute, and adds a Seq value.
    /// </summary>
    [Serializable]
    public class UpMasterROWVantage
    {
        public string Batch { get; set; }
        /// <summary>
        /// Work sheet EMP-CONTAINERID
        /// </summary>
        public string RefNo { get; set; }
        public string Posted { get; set; }
        public string CurrencyExchangeOverrideDate { get; set; }
        public string Seq { get; set; }
        public string Status { get; set; }
        public string AuthorizedBy { get; set; }
        public string RejectReason { get; set; }
        public string ModUser { get; set; }
    }
    [Serializable]
    public class UpDetailROWVantage
    {
        public string Batch { get; set; }
        public string RefNo { get; set; }
        public string PKey { get; set; }
        public string Seq { get; set; }
        public string TransDate { get; set; }
        private string _ws1;
        /// <summary>
        /// Same read-time truncation to 30 characters as UpDetailROW.WBS1; the stored value keeps
        /// its full length.
        /// </summary>
        public string WBS1
        {
            get
            {
                return _ws1?.Length > 30 ? _ws1.Substring(0, 30) : _ws1;
            }
            set => _ws1 = value;
        }
        private string _ws2;
        /// <summary>
        /// Truncated to its first 7 characters on read; null passes through unchanged.
        /// </summary>
        public string WBS2
        {
            get
            {
                return _ws2?.Length > 7 ? _ws2.Substring(0, 7) : _ws2;
            }
            set => _ws2 = value;
        }
        private string _ws3;
        /// <summary>
        /// Truncated to its first 7 characters on read, like WBS2.
        /// </summary>
        public string WBS3
        {
            get
            {
                return _ws3?.Length > 7 ? _ws3.Substring(0, 7) : _ws3;
            }
            set => _ws3 = value;
        }
        public string Unit { get; set; }
        public string TableNo { get; set; }
        public string Account { get; set; }
        public string Description { get; set; }
        public string Quantity { get; set; }
        public string CurrencyExchangeOverrideRate { get; set; }
        public string Employee { get; set; }
        public string EmployeeCompany { get; set; }
    }
    #endregion
    #endregion
}
