/*
 * Holds one tracked activity (print, copy, scan, fax, time or phone) that XmlSerializer reads and
 * writes as an "activity" element. Enum-valued state is stored in private fields and written as
 * integer attributes, and the document, phone call, billing, job attributes and notification are
 * written as nested elements. The [XmlIgnore] display properties build UI strings from that state.
 * They look up the file at LocalFilePath on every read, pick an icon name, build localized copy,
 * page and duration text, and format page size and currency. Copy builds a new object graph from a
 * source, with fresh billing, ink, routing and attribute lists. Identity is the Id string alone,
 * and both Equals and GetHashCode use it.
 */
namespace DalvoZa.Data
{
    using DalvoZa.Data.resources.Locale;
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Globalization;
    using System.IO;
    using System.Threading;
    using System.Xml.Serialization;

    /// <summary>
    /// The XmlType name makes the serialized element "activity". Members marked [XmlIgnore] stay in
    /// memory only, and each enum is written through a matching int property.
    /// </summary>
    [Serializable, XmlType(TypeName="activity")]
    public class ActivityDispatch
    {
        /// <summary>
        /// Set only through IsSelectedForArchive, which lets it become true only for Print
        /// activities.
        /// </summary>
        [XmlIgnore]
        private bool _bIsSelectedForArchive;
        /// <summary>
        /// A plain public field with no XML attribute, so it is neither read from nor written to
        /// XML. Copy carries it over by hand.
        /// </summary>
        [XmlIgnore]
        public int BillingStatus;
        /// <summary>
        /// Starts as Print. XmlSerializer calls the parameterless constructor and then sets only
        /// the attributes it finds, so a record without "servicetype" keeps Print.
        /// </summary>
        [XmlIgnore]
        private eServiceTypes _ServiceType = eServiceTypes.Print;
        /// <summary>
        /// Starts as ActivityBilling and is kept when the "notifytype" attribute is absent.
        /// ActivityDisplayIcon reads it to choose alert icons.
        /// </summary>
        [XmlIgnore]
        private EnumMessageType _notifytype = EnumMessageType.ActivityBilling;
        /// <summary>
        /// Starts as Pending. The serialized form is the integer "status" attribute, reached
        /// through the Status property.
        /// </summary>
        [XmlIgnore]
        public eActivityStatus StatusEnum = eActivityStatus.Pending;
        /// <summary>
        /// Starts as Inches. This is the activity-level unit; PageSizeDisplay uses the document's
        /// own Units instead.
        /// </summary>
        [XmlIgnore]
        private EnumUnits _units = EnumUnits.Inches;

        /// <summary>
        /// Assigning false repeats the default value of a bool auto-property, so a new instance
        /// starts as not file-only either way.
        /// </summary>
        public ActivityDispatch()
        {
            this.IsFileOnlyActivity = false;
        }

        /// <summary>
        /// Compares only Id with an ordinal string comparison. Two activities whose Id is null
        /// compare equal, and a non-activity or null argument gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            ActivityDispatch dispatch = obj as ActivityDispatch;
            if ((dispatch != null) && (this.Id == dispatch.Id))
            {
                return true;
            }
            return false;
        }

        [XmlIgnore]
        public ActivityState State { get; set; }

        /// <summary>
        /// The path to a local copy of the job's file. It is not serialized, and every file-related
        /// display property starts from it.
        /// </summary>
        [XmlIgnore]
        public string LocalFilePath { get; set; }

        /// <summary>
        /// Asks the file system again on each read and keeps no cached result. A null or empty path
        /// gives false without touching the disk.
        /// </summary>
        [XmlIgnore]
        public bool IsValidFile
        {
            get
            {
                if (!string.IsNullOrEmpty(this.LocalFilePath))
                {
                    FileInfo info = new FileInfo(this.LocalFilePath);
                    return info.Exists;
                }
                return false;
            }
        }

        [XmlIgnore]
        public string FileName
        {
            get
            {
                // The path only has to be non-empty here, not existing. For example,
                // "C:\\jobs\\a.pdf" gives "a.pdf" even after the file is deleted. A path that
                // FileInfo rejects would throw out of this getter.
                if (this.IsValidFile || !string.IsNullOrEmpty(this.LocalFilePath))
                {
                    FileInfo info = new FileInfo(this.LocalFilePath);
                    return info.Name;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// This property has no setter, and XmlSerializer only writes public read/write properties,
        /// so it never appears in XML without needing [XmlIgnore].
        /// </summary>
        public string ForeColor
        {
            get
            {
                if (!this.IsValidFile)
                {
                    // Returned whenever the file at LocalFilePath is missing or the path is empty.
                    // Otherwise the getter returns a fixed ARGB hex string.
                    return "Red";
                }
                return "#FF949694";
            }
        }

        [XmlIgnore]
        public string FullName
        {
            get
            {
                if (!this.IsValidFile)
                {
                    // Shows a localized resource text in place of the path when the file cannot be
                    // found. ResourceManager.GetString gives null if the key is absent.
                    return Resources.ResourceManager.GetString("FilePathMissing");
                }
                return this.LocalFilePath;
            }
        }

        [XmlIgnore]
        public string LastModified
        {
            // Formats the file's LastAccessTime with the current culture's default DateTime
            // format. It is empty when the file does not exist.
            get
            {
                if (this.IsValidFile)
                {
                    FileInfo info = new FileInfo(this.LocalFilePath);
                    return info.LastAccessTime.ToString();
                }
                return string.Empty;
            }
        }

        [XmlIgnore]
        public bool IsFileOnlyActivity { get; set; }

        [XmlIgnore]
        public string FileSize
        {
            get
            {
                // Reports the file length in bytes as a plain integer string with no unit, for
                // example "52431". It is empty when the file does not exist.
                if (this.IsValidFile)
                {
                    FileInfo info = new FileInfo(this.LocalFilePath);
                    return info.Length.ToString();
                }
                return string.Empty;
            }
        }

        [XmlIgnore]
        public string ActivityDisplayIcon
        {
            get
            {
                // The fallback result, kept for unknown extensions and for service types that have
                // no branch here, such as Phone.
                string icon = "file-default.png";
                try
                {
                    // The try/catch below also covers a null documnet or a null document Name.
                    // Either one throws inside the try and leaves the icon at file-default.png.
                    if (this.ServiceType == eServiceTypes.Print)
                    {
                        // Rule notifications and plain messages switch each file-type icon to its
                        // "-alert" variant. Service types other than Print never get an alert
                        // icon.
                        bool alert = (this.NotifyType == EnumMessageType.RuleNotification) || (this.NotifyType == EnumMessageType.Message);
                        // The name is lowercased once so that every later test is
                        // case-insensitive.
                        string name = this.documnet.Name.ToLower();
                        // Window-title style names are checked first. A name longer than 14
                        // characters that begins with "microsoft word" gets the Word icon. A name
                        // that is exactly "microsoft word" does not match, because the length test
                        // is strict.
                        if ((name.Length > 14) && (name.Substring(0, 14) == "Microsoft Word".ToLower()))
                        {
                            icon = alert ? "word-alert.png" : "word.png";
                        }
                        if (name.EndsWith("Notepad".ToLower()))
                        {
                            icon = alert ? "file-alert.png" : "file-default.png";
                        }
                        // This if/else chain runs after the two title checks and can overwrite
                        // their result. For example, "memo.txt - notepad" keeps the Notepad result
                        // because it does not end in ".txt", while "report.docx" with NotifyType
                        // Message becomes word-alert.png.
                        if (name.EndsWith(".doc") || name.EndsWith(".docx"))
                        {
                            icon = alert ? "word-alert.png" : "word.png";
                        }
                        else if (name.EndsWith(".txt"))
                        {
                            icon = alert ? "file-alert.png" : "file-default.png";
                        }
                        else if (name.EndsWith(".xls") || name.EndsWith(".xlsx"))
                        {
                            icon = alert ? "excel-alert.png" : "excel.png";
                        }
                        else if (name.EndsWith(".ppt") || name.EndsWith(".pptx"))
                        {
                            icon = alert ? "p-point-alert.png" : "p-point.png";
                        }
                        else if (name.StartsWith("outbind://") || name.StartsWith("microsoft office outlook"))
                        {
                            icon = alert ? "outlook-alert.png" : "outlook.png";
                        }
                        else if (name.EndsWith(".pdf") || name.EndsWith(".ps"))
                        {
                            icon = alert ? "pdf-alert.png" : "pdf.png";
                        }
                        else if (name.EndsWith(".psd"))
                        {
                            icon = alert ? "photoshop-alert.png" : "photoshop.png";
                        }
                        else if (name.EndsWith(".ai"))
                        {
                            icon = alert ? "a-illustrator-alert.png" : "a-illustrator.png";
                        }
                        else if (name.EndsWith(".indd"))
                        {
                            icon = alert ? "i-design-alert.png" : "i-design.png";
                        }
                        else if (name.EndsWith(".plt") || name.EndsWith(".000") || (name.IndexOf(".dwg") > 0) || (name.IndexOf("model (") > 0))
                        {
                            icon = alert ? "autocad-alert.png" : "autocad.png";
                        }
                    }
                    else if (this.ServiceType == eServiceTypes.Copy)
                    {
                        icon = "copy.png";
                    }
                    else if (this.ServiceType == eServiceTypes.Scan)
                    {
                        icon = "scan.png";
                    }
                    else if (this.ServiceType == eServiceTypes.Fax)
                    {
                        icon = "fax.png";
                    }
                    else if (this.ServiceType == eServiceTypes.Time)
                    {
                        icon = "time.png";
                    }
                }
                catch (Exception)
                {
                }
                return icon;
            }
        }

        [XmlAttribute("jobuuid")]
        public string JobUUID { get; set; }

        [XmlAttribute("id")]
        public string Id { get; set; }

        [XmlAttribute("servicetype")]
        public int ServiceTypeInt
        {
            // This is the serialized form of _ServiceType. The setter casts any integer straight
            // to eServiceTypes without checking the range, so unknown numbers are kept as they
            // are.
            get { return (int)this._ServiceType; }
            set { this._ServiceType = (eServiceTypes)value; }
        }

        [XmlIgnore]
        public eServiceTypes ServiceType
        {
            get { return this._ServiceType; }
            set { this._ServiceType = value; }
        }

        [XmlIgnore]
        public EnumMessageType NotifyType
        {
            get { return this._notifytype; }
            set { this._notifytype = value; }
        }

        [XmlAttribute("notifytype")]
        public int NotifyTypeInt
        {
            // Written as the "notifytype" attribute. Like ServiceTypeInt, its setter accepts any
            // integer without a range check.
            get { return (int)this._notifytype; }
            set { this._notifytype = (EnumMessageType)value; }
        }

        [XmlAttribute("status")]
        public int Status
        {
            // Serializes StatusEnum as the "status" attribute. Copy goes through this property, so
            // the enum value is carried over as its integer.
            get { return (int)this.StatusEnum; }
            set { this.StatusEnum = (eActivityStatus)value; }
        }

        /// <summary>
        /// DefaultValue(0) matches the int default, so XmlSerializer omits the "deletedstatus"
        /// attribute whenever the value is 0.
        /// </summary>
        [DefaultValue(0), XmlAttribute("deletedstatus")]
        public int AivityStatus { get; set; }

        [XmlAttribute("trackingmode")]
        public string TrackingMode { get; set; }

        [XmlIgnore]
        public eTrackingMode TrackingModeEnum
        {
            // Turns the free-text TrackingMode attribute into an enum without regard to case.
            // Null, empty and unrecognized text all give TrackingMode_regular, so "Silent" and
            // "SILENT" both become silent, while "other" becomes regular.
            get
            {
                string mode = this.TrackingMode;
                if (string.IsNullOrEmpty(mode))
                {
                    return eTrackingMode.TrackingMode_regular;
                }
                switch (mode.ToLower())
                {
                    case "silent":
                        return eTrackingMode.TrackingMode_silent;
                    case "quota":
                        return eTrackingMode.TrackingMode_quota;
                    case "dtrack":
                        return eTrackingMode.TrackingMode_dtrack;
                    default:
                        return eTrackingMode.TrackingMode_regular;
                }
            }
            // Always writes lowercase text, so reading the value back gives the same enum. The
            // regular mode and any unlisted value are written as "regular" rather than left empty.
            set
            {
                switch (value)
                {
                    case eTrackingMode.TrackingMode_silent:
                        this.TrackingMode = "silent";
                        break;
                    case eTrackingMode.TrackingMode_quota:
                        this.TrackingMode = "quota";
                        break;
                    case eTrackingMode.TrackingMode_dtrack:
                        this.TrackingMode = "dtrack";
                        break;
                    default:
                        this.TrackingMode = "regular";
                        break;
                }
            }
        }

        [XmlAttribute("flags")]
        public int Flags { get; set; }

        [XmlAttribute("username")]
        public string UserName { get; set; }

        [XmlAttribute("userid")]
        public string UserID { get; set; }

        [XmlAttribute("userext")]
        public string UserExt { get; set; }

        [XmlAttribute("devicename")]
        public string DeviceName { get; set; }

        [XmlAttribute("deviceid")]
        public string DeviceID { get; set; }

        /// <summary>
        /// Serialized as the "totalcost" attribute. Zero or a negative value counts as "no cost"
        /// for the display methods.
        /// </summary>
        [XmlAttribute("totalcost")]
        public double Cost { get; set; }

        [XmlAttribute("jobcontrol")]
        public string JobControl { get; set; }

        [XmlAttribute("units")]
        public int UnitsInt
        {
            // Serialized as the "units" attribute. The setter casts any integer to EnumUnits
            // without checking it.
            get { return (int)this._units; }
            set { this._units = (EnumUnits)value; }
        }

        [XmlIgnore]
        public EnumUnits Units
        {
            get { return this._units; }
            set { this._units = value; }
        }

        [XmlAttribute("machinename")]
        public string MachineName { get; set; }

        [XmlAttribute("trackingsource")]
        public string TrackingSource { get; set; }

        [XmlAttribute("sourceapplication")]
        public string SourceApplication { get; set; }

        [XmlAttribute("taskid")]
        public string TaskId { get; set; }

        /// <summary>
        /// Holds the page counts, page size, ink usage and name of the job. Many display properties
        /// return empty text when this is null.
        /// </summary>
        [XmlElement("document")]
        public Documnet documnet { get; set; }

        [XmlElement("phonecall")]
        public PhoneCall phoneCall { get; set; }

        [XmlElement("billing")]
        public Billing BillingInfo { get; set; }

        [XmlElement("jobattributes")]
        public JobAttributesCollection JobAttributes { get; set; }

        [XmlElement("notification")]
        public Notification notification { get; set; }

        /// <summary>
        /// Copies a source activity field by field into a new instance. Billing items, ink entries,
        /// routing items and user actions are rebuilt as new objects in new lists, so changes to
        /// those lists on the copy leave the source's lists unchanged. The source must not be null,
        /// because the first line dereferences it.
        /// </summary>
        public static ActivityDispatch Copy(ActivityDispatch source)
        {
            ActivityDispatch activity = new ActivityDispatch();
            // Record dates and each billing item's four fields are copied. When the source has
            // billing but no item list, the copy's list stays null rather than empty.
            if (source.BillingInfo != null)
            {
                activity.BillingInfo = new Billing();
                activity.BillingInfo.RecordDatesStr = source.BillingInfo.RecordDatesStr;
                if (source.BillingInfo.BillingItems != null)
                {
                    activity.BillingInfo.BillingItems = new List<BillingItem>();
                    for (int i = 0; i < source.BillingInfo.BillingItems.Count; i++)
                    {
                        BillingItem item = source.BillingInfo.BillingItems[i];
                        BillingItem item2 = new BillingItem();
                        item2.FieldId = item.FieldId;
                        item2.Unlisted = item.Unlisted;
                        item2.Value = item.Value;
                        item2.PredefineType = item.PredefineType;
                        activity.BillingInfo.BillingItems.Add(item2);
                    }
                }
            }
            activity.Cost = source.Cost;
            activity.DeviceID = source.DeviceID;
            activity.DeviceName = source.DeviceName;
            activity.State = source.State;
            activity.LocalFilePath = source.LocalFilePath;
            activity.IsFileOnlyActivity = source.IsFileOnlyActivity;
            // Only the document fields listed here are moved. The Ink block is rebuilt only when
            // the source has one, and its InkList only when that list exists.
            if (source.documnet != null)
            {
                activity.documnet = new Documnet();
                activity.documnet.ColorPages = source.documnet.ColorPages;
                activity.documnet.Copies = source.documnet.Copies;
                activity.documnet.DuplexPages = source.documnet.DuplexPages;
                activity.documnet.Flags = source.documnet.Flags;
                if (source.documnet.Ink != null)
                {
                    activity.documnet.Ink = new InkUsage();
                    activity.documnet.Ink.Bw = source.documnet.Ink.Bw;
                    activity.documnet.Ink.Color = source.documnet.Ink.Color;
                    activity.documnet.Ink.Units = source.documnet.Ink.Units;
                    if (source.documnet.Ink.InkList != null)
                    {
                        activity.documnet.Ink.InkList = new List<Ink>();
                        for (int j = 0; j < source.documnet.Ink.InkList.Count; j++)
                        {
                            Ink ink = source.documnet.Ink.InkList[j];
                            Ink ink2 = new Ink();
                            ink2.Id = ink.Id;
                            ink2.Name = ink.Name;
                            ink2.Value = ink.Value;
                            activity.documnet.Ink.InkList.Add(ink2);
                        }
                    }
                }
                activity.documnet.Length = source.documnet.Length;
                activity.documnet.Name = source.documnet.Name;
                activity.documnet.Originals = source.documnet.Originals;
                activity.documnet.PagesizeName = source.documnet.PagesizeName;
                activity.documnet.SubmitDatestr = source.documnet.SubmitDatestr;
                activity.documnet.Units = source.documnet.Units;
                activity.documnet.Width = source.documnet.Width;
                activity.documnet.StdWidth = source.documnet.StdWidth;
                activity.documnet.StdLength = source.documnet.StdLength;
                activity.documnet.StdtotalSqft = source.documnet.StdtotalSqft;
                activity.documnet.TotalSqft = source.documnet.TotalSqft;
            }
            activity.Flags = source.Flags;
            activity.Id = source.Id;
            activity.JobControl = source.JobControl;
            activity.JobUUID = source.JobUUID;
            activity.MachineName = source.MachineName;
            activity.CreateDateUtc = source.CreateDateUtc;
            activity.BillingStateID = source.BillingStateID;
            // The NameValueCollection copy constructor copies every key and value into a new
            // collection. A source with attributes but no Properties gets an empty collection
            // instead of null.
            if (source.JobAttributes != null)
            {
                NameValueCollection nameValueCollection = null;
                if (source.JobAttributes.Properties != null)
                {
                    nameValueCollection = new NameValueCollection(source.JobAttributes.Properties);
                }
                else
                {
                    nameValueCollection = new NameValueCollection();
                }
                activity.JobAttributes = new JobAttributesCollection(nameValueCollection);
            }
            // The user action and routing list are rebuilt item by item, while Message and Options
            // are assigned directly. Each routing item's job attributes are copied the same way as
            // the activity's own.
            if (source.notification != null)
            {
                activity.notification = new Notification();
                if (source.notification.Action != null)
                {
                    activity.notification.Action = new UserAction();
                    activity.notification.Action.Action = source.notification.Action.Action;
                    activity.notification.Action.RouteId = source.notification.Action.RouteId;
                    activity.notification.Action.RouteName = source.notification.Action.RouteName;
                    activity.notification.Action.RouteFollomeDriver = source.notification.Action.RouteFollomeDriver;
                    activity.notification.Action.DestinationTypeInt = source.notification.Action.DestinationTypeInt;
                    activity.notification.Action.PONumber = source.notification.Action.PONumber;
                    activity.notification.Action.FirstName = source.notification.Action.FirstName;
                    activity.notification.Action.LastName = source.notification.Action.LastName;
                    activity.notification.Action.ShiptoEmail = source.notification.Action.ShiptoEmail;
                    activity.notification.Action.PhoneNumber = source.notification.Action.PhoneNumber;
                    activity.notification.Action.SpecialInstrucations = source.notification.Action.SpecialInstrucations;
                    activity.notification.Action.ShiptoLocation = source.notification.Action.ShiptoLocation;
                }
                activity.notification.Message = source.notification.Message;
                activity.notification.Options = source.notification.Options;
                if (source.notification.RoutingOptions != null)
                {
                    activity.notification.RoutingOptions = new RoutingItemList();
                    if (source.notification.RoutingOptions.List != null)
                    {
                        activity.notification.RoutingOptions.List = new List<RoutingItem>();
                        for (int k = 0; k < source.notification.RoutingOptions.List.Count; k++)
                        {
                            RoutingItem item3 = source.notification.RoutingOptions.List[k];
                            RoutingItem item4 = new RoutingItem();
                            item4.Cost = item3.Cost;
                            item4.Id = item3.Id;
                            item4.Name = item3.Name;
                            item4.FollowmeDriver = item3.FollowmeDriver;
                            item4.Category = item3.Category;
                            item4.Type = item3.Type;
                            item4.DestinationTypeInt = item3.DestinationTypeInt;
                            if (item3.JobAttributes != null)
                            {
                                NameValueCollection properties = null;
                                if (item3.JobAttributes.Properties != null)
                                {
                                    properties = new NameValueCollection(item3.JobAttributes.Properties);
                                }
                                else
                                {
                                    properties = new NameValueCollection();
                                }
                                item4.JobAttributes = new JobAttributesCollection(properties);
                            }
                            activity.notification.RoutingOptions.List.Add(item4);
                        }
                    }
                }
            }
            activity.NotifyType = source.NotifyType;
            // Every phone call field listed here is copied only when the source has a phone call.
            // Otherwise the copy's phoneCall stays null.
            if (source.phoneCall != null)
            {
                activity.phoneCall = new PhoneCall();
                activity.phoneCall.CalleNnumber = source.phoneCall.CalleNnumber;
                activity.phoneCall.CallerCountry = source.phoneCall.CallerCountry;
                activity.phoneCall.CallerCountryId = source.phoneCall.CallerCountryId;
                activity.phoneCall.Category = source.phoneCall.Category;
                activity.phoneCall.Duration = source.phoneCall.Duration;
                activity.phoneCall.Flags = source.phoneCall.Flags;
                activity.phoneCall.Receiver = source.phoneCall.Receiver;
                activity.phoneCall.ReceiverCountry = source.phoneCall.ReceiverCountry;
                activity.phoneCall.ReceiverCountryId = source.phoneCall.ReceiverCountryId;
                activity.phoneCall.Type = source.phoneCall.Type;
            }
            activity.ServiceType = source.ServiceType;
            activity.SourceApplication = source.SourceApplication;
            // Going through Status copies StatusEnum as its integer value. The enum fields
            // ServiceType, NotifyType and Units are set through their typed properties.
            activity.Status = source.Status;
            activity.TaskId = source.TaskId;
            activity.TrackingMode = source.TrackingMode;
            activity.TrackingSource = source.TrackingSource;
            activity.Units = source.Units;
            activity.UserExt = source.UserExt;
            activity.UserID = source.UserID;
            activity.UserName = source.UserName;
            activity.AivityStatus = source.AivityStatus;
            activity.BillingStatus = source.BillingStatus;
            activity.Inputsource = source.Inputsource;
            return activity;
        }

        /// <summary>
        /// Gives the document name, or an empty string when no document element is present. This
        /// avoids the null check that ActivityDisplayIcon leaves to its catch.
        /// </summary>
        [XmlIgnore]
        public string DocName
        {
            get
            {
                if (this.documnet != null)
                {
                    return this.documnet.Name;
                }
                return string.Empty;
            }
        }

        [XmlIgnore]
        public string PrintDate
        {
            get
            {
                if (this.documnet != null)
                {
                    // The submit date text is passed through exactly as stored, with no parsing or
                    // reformatting.
                    return this.documnet.SubmitDatestr;
                }
                return string.Empty;
            }
        }

        [XmlIgnore]
        public string PrinterName
        {
            get { return this.DeviceName; }
        }

        [XmlIgnore]
        public string TotalCopiesDisplay
        {
            get
            {
                // Without a document there are no counts, so the text is empty for every service
                // type, including Phone.
                if (this.documnet == null)
                {
                    return string.Empty;
                }
                // For phone activities, Originals holds a call length in seconds. For example, 125
                // gives "2 {minutes} 5 {seconds}", 120 gives "2 {minutes}", and 45 gives "45
                // {seconds}". Zero takes the first branch and shows "0 {minutes}". Each result
                // ends in trailing spaces.
                if (this.ServiceType == eServiceTypes.Phone)
                {
                    string duration = string.Empty;
                    string minutes = Resources.ResourceManager.GetString("text_minutes");
                    string seconds = Resources.ResourceManager.GetString("test_seconds");
                    if ((this.documnet.Originals % 60) == 0)
                    {
                        duration = string.Format("{0} {1}        ", this.documnet.Originals / 60, minutes);
                    }
                    else if (this.documnet.Originals > 60)
                    {
                        duration = string.Format("{0} {1} {2} {3}    ", this.documnet.Originals / 60, minutes, this.documnet.Originals % 60, seconds);
                    }
                    else
                    {
                        duration = string.Format("{0} {1}        ", this.documnet.Originals, seconds);
                    }
                    return duration;
                }
                string copy = Resources.ResourceManager.GetString("string_copy");
                string copies = Resources.ResourceManager.GetString("string_copies");
                string color = Resources.ResourceManager.GetString("string_color");
                string duplex = Resources.ResourceManager.GetString("string_duplex");
                string page = Resources.ResourceManager.GetString("string_page");
                string pages = Resources.ResourceManager.GetString("string_pages");
                // Any resource missing for the current culture, whether null or empty, falls back
                // to a built-in English word. This keeps the sentence readable.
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
                // Example: Copies 2, Originals 1, ColorPages 0 and DuplexPages 0 give "2 copies, 1
                // page ( 0 color 0 duplex )". Only the copy and page words switch between singular
                // and plural; color and duplex stay fixed.
                return string.Format("{0} {1}, {2} {3} ( {4} {5} {6} {7} )", new object[] {
                    this.documnet.Copies, (this.documnet.Copies == 1) ? copy : copies,
                    this.documnet.Originals, (this.documnet.Originals == 1) ? page : pages,
                    this.documnet.ColorPages, color, this.documnet.DuplexPages, duplex });
            }
        }

        [XmlIgnore]
        public string PageSizeDisplay
        {
            get
            {
                if (this.documnet == null)
                {
                    return string.Empty;
                }
                // Width and Length are divided by 254 and shown with "#.##". For example, a Width
                // of 2159 shows as "8.5", or "215.9" in mm. A zero dimension shows as an empty
                // string, because "#.##" prints no digits for 0.
                double width = this.documnet.Width / 254.0 * ((this.documnet.Units == EnumUnits.MM) ? 25.4 : 1.0);
                double length = this.documnet.Length / 254.0 * ((this.documnet.Units == EnumUnits.MM) ? 25.4 : 1.0);
                // The unit suffix follows the document's Units. Only EnumUnits.MM gives "mm", and
                // every other value is shown as inches.
                return string.Format("{0} x {1} {2}", width.ToString("#.##"), length.ToString("#.##"), (this.documnet.Units == EnumUnits.MM) ? "mm" : "in");
            }
        }

        [XmlIgnore]
        public string EstimatedCostDisplay
        {
            get
            {
                // Zero or negative cost shows as blank rather than a zero amount.
                if (this.Cost <= 0.0)
                {
                    return string.Empty;
                }
                // The "C" format uses the current thread culture, so the symbol and decimal places
                // follow the machine's regional settings. For example, 12.5 may show as "$12.50".
                return string.Format("{0:C}", this.Cost);
            }
            // Assignments are ignored; the text is always recomputed from Cost.
            set
            {
            }
        }

        /// <summary>
        /// Formats Cost as currency in the culture passed in, falling back to the current thread
        /// culture when it is null. Any formatting exception gives an empty string, as does a cost
        /// of zero or below.
        /// </summary>
        public string EstimatedCostDisplayUICultureWise(CultureInfo culture)
        {
            if (this.Cost <= 0.0)
            {
                return string.Empty;
            }
            string display;
            try
            {
                if (culture != null)
                {
                    display = this.Cost.ToString("C", culture);
                }
                else
                {
                    display = this.Cost.ToString("C", Thread.CurrentThread.CurrentCulture);
                }
            }
            catch (Exception)
            {
                display = string.Empty;
            }
            return display;
        }

        [XmlIgnore]
        public bool IsSelectedForArchive
        {
            get
            {
                return this._bIsSelectedForArchive;
            }
            // Only Print activities can be marked for archiving. Setting true on any other service
            // type stores false, and setting false is always stored.
            set
            {
                if (value)
                {
                    if (this.ServiceType == eServiceTypes.Print)
                    {
                        this._bIsSelectedForArchive = value;
                        return;
                    }
                    this._bIsSelectedForArchive = false;
                    return;
                }
                this._bIsSelectedForArchive = value;
            }
        }

        /// <summary>
        /// With DefaultValue(""), an empty string is left out of the XML. A null value is also
        /// omitted, because XmlSerializer skips null attributes.
        /// </summary>
        [XmlAttribute("billingstateid"), DefaultValue("")]
        public string BillingStateID { get; set; }

        /// <summary>
        /// -1 marks "no creation date". DefaultValue only controls serialization: the attribute is
        /// left out when the value equals -1, and it does not set the starting value, which is 0
        /// for a new instance.
        /// </summary>
        [DefaultValue(-1), XmlAttribute("createdate")]
        public long CreateDateUtc { get; set; }

        [XmlAttribute("inputsource"), DefaultValue(-1)]
        public int Inputsource { get; set; }

        [XmlIgnore]
        public DateTime CreateDate
        {
            // CreateDateUtc holds a Windows file time in UTC, which counts 100-nanosecond ticks
            // from 1601-01-01. The value -1, or any value FromFileTimeUtc rejects such as another
            // negative number, gives default(DateTime), which is DateTime.MinValue.
            get
            {
                DateTime? date = null;
                if (this.CreateDateUtc != -1L)
                {
                    try
                    {
                        date = DateTime.FromFileTimeUtc(this.CreateDateUtc);
                    }
                    catch (Exception)
                    {
                    }
                }
                return date.GetValueOrDefault();
            }
            set
            {
                // ToFileTimeUtc throws ArgumentOutOfRangeException for dates before 1601-01-01
                // UTC. Such a value cannot be stored, and the exception reaches the caller.
                this.CreateDateUtc = value.ToFileTimeUtc();
            }
        }

        public override int GetHashCode()
        {
            // Uses the same Id-only rule as Equals. A null Id hashes to 0, which matches Equals
            // treating two null Ids as equal.
            return (this.Id != null) ? this.Id.GetHashCode() : 0;
        }
    }
}
