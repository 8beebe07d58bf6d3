/*
 * Defines the root "exportjobinfo" document for a push job and the payload classes for its report
 * and activity-schedule kinds. The root keeps category, type and subtype as trimmed string
 * attributes and exposes each as an enum through a getter that parses the string when it is
 * non-empty and caches it in a private field. Each job kind has its own optional child element.
 * The report payload pairs nullable DateTime properties with string attributes that format and
 * parse them in a fixed invariant "yyyy-MM-dd HH:mm:ss" pattern, turning unreadable text into null
 * instead of throwing.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
using DalvoZa.Business.Entity.AB;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.SM
{    
    [Serializable]
    [XmlRootAttribute("exportjobinfo")]
    public class TaskPushJobEntity
    {
        /// <summary>
        /// The XML attribute is named "categoty"; documents must use that exact spelling for the
        /// value to be read.
        /// </summary>
        [Trim]
        [XmlAttribute("categoty")]
        public string PushJobCategoryValue { get; set; }
        /// <summary>
        /// There is no setter, so the category can only change through PushJobCategoryValue.
        /// Enum.Parse is case-sensitive and throws ArgumentException on an unknown name, so a bad
        /// attribute value surfaces here on first read, not during deserialization.
        /// </summary>
        [XmlIgnore]
        public PushJobCategory PushJobCategory
        {
            get
            {
                if (!string.IsNullOrEmpty(PushJobCategoryValue))
                {
                    this.pushJobCategory = (PushJobCategory)Enum.Parse(typeof(PushJobCategory), this.PushJobCategoryValue);
                }
                return this.pushJobCategory;
            }
        }
        /// <summary>
        /// Only the getter above writes this field, so an empty PushJobCategoryValue returns the
        /// last successfully parsed value, or the enum's zero value if none was ever parsed.
        /// </summary>
        private PushJobCategory pushJobCategory;

        [Trim]
        [XmlAttribute("type")]
        public string PushJobTypeValue { get; set; }
        /// <summary>
        /// Same parse-and-cache pattern as PushJobCategory: the string wins when non-empty,
        /// otherwise the cached field is returned.
        /// </summary>
        [XmlIgnore]
        public InputSources PushJobType
        {
            get
            {
                if (!string.IsNullOrEmpty(PushJobTypeValue))
                {
                    this.pushJobType = (InputSources)Enum.Parse(typeof(InputSources), this.PushJobTypeValue);
                }
                return this.pushJobType;
            }
        }
        private InputSources pushJobType;

        [Trim]
        [XmlAttribute("subtype")]
        public string PushJobSubTypeValue { get; set; }
        /// <summary>
        /// Same parse-and-cache pattern; for example, after "A" is parsed and PushJobSubTypeValue
        /// is then set to null, this still returns the value parsed from "A".
        /// </summary>
        [XmlIgnore]
        public PushJobSubType PushJobSubType
        {
            get
            {
                if (!string.IsNullOrEmpty(PushJobSubTypeValue))
                {
                    this.pushJobSubType = (PushJobSubType)Enum.Parse(typeof(PushJobSubType), this.PushJobSubTypeValue);
                }
                return this.pushJobSubType;
            }
        }
        private PushJobSubType pushJobSubType;

        /// <summary>
        /// Each following element corresponds to one job kind; a child left null is omitted from
        /// the XML.
        /// </summary>
        [XmlElement("dataexport", Type = typeof(TaskPushJobDataExportEntity))]
        public TaskPushJobDataExportEntity PushJobDataExportInfo { get; set; }

        [XmlElement("oceaccountconsole", Type = typeof(TaskPushJobOceEntity))]
        public TaskPushJobOceEntity PushJobOceInfo { get; set; }

        [XmlElement("kipintegration", Type = typeof(TaskPushJobKIPIntegrationEntity))]
        public TaskPushJobKIPIntegrationEntity PushJobKIPIntegrationInfo { get; set; }

        [XmlElement("abacusaudit", Type = typeof(TaskPushJobAbacusAuditEntity))]
        public TaskPushJobAbacusAuditEntity PushJobAbacusAuditInfo { get; set; }

        [XmlElement("xeroxjba", Type = typeof(TaskPushJobXeroxJBAEntity))]
        public TaskPushJobXeroxJBAEntity PushJobXeroxJBAInfo { get; set; }
        
        [XmlElement("lasertrack", Type = typeof(TaskPushJobLaserTrackEntity))]
        public TaskPushJobLaserTrackEntity PushJobLaserTrackInfo { get; set; }

        [XmlElement("maintenance", Type = typeof(TaskPushJobMaintenanceEntity))]
        public TaskPushJobMaintenanceEntity PushJobMaintenanceInfo { get; set; }

        [XmlElement("external", Type = typeof(TaskPushJobExternalInfoEntity))]
        public TaskPushJobExternalInfoEntity PushJobExternalInfo { get; set; }

        [XmlElement("runtime", Type = typeof(TaskPushJobRunTimeEntity))]
        public TaskPushJobRunTimeEntity PushJobRunTimeInfo { get; set; }
        [XmlElement("reportjob", Type = typeof(TaskPushJobReportDataEntity))]
        public TaskPushJobReportDataEntity PushReportJobInfo { get; set; }
        [XmlElement("activityschedule", Type = typeof(TaskPushJobActivityScheduleDataEntity))]
        public TaskPushJobActivityScheduleDataEntity PushActivityScheduleJobInfo { get; set; }
    }

    [Serializable]
    public class TaskPushJobActivityScheduleDataEntity
    {
        /// <summary>
        /// Enum attributes are written by member name, so renaming an enum member breaks existing
        /// documents.
        /// </summary>
        [XmlAttribute("Period")]
        public DateRangeType Period { get; set; }

        [Trim]
        [XmlAttribute("RecipientEmail")]
        public string RecipientEmail { get; set; }

        [Trim]
        [XmlAttribute("FTPName")]
        public string FTPName { get; set; }

        [Trim]
        [XmlAttribute("FTpUser")]
        public string FTpUser { get; set; }

        [Trim]
        [XmlAttribute("FTPPassword")]
        public string FTPPassword { get; set; }

        [Trim]
        [XmlAttribute("FTPFolder")]
        public string FTPFolder { get; set; }

        [Trim]
        [XmlAttribute("FolderPath")]
        public string FolderPath { get; set; }

        [Trim]
        [XmlAttribute("DomainUserName")]
        public string DomainUserName { get; set; }

        [Trim]
        [XmlAttribute("DomainPassword")]
        public string DomainPassword { get; set; }
        
        [XmlAttribute("SegregateBW")]
        public bool SegregateBW { get; set; }

        [XmlAttribute("UsePassiveMode")]
        public bool UsePassiveMode { get; set; }

        [Trim]
        [XmlAttribute("BillingFilePath")]
        public string BillingFilePath { get; set; }

        /// <summary>
        /// Guid attributes default to Guid.Empty when absent from the XML.
        /// </summary>
        [XmlAttribute("FilterID")]
        public Guid FilterID { get; set; }

        [XmlAttribute("UserID")]
        public Guid UserID { get; set; }

        /// <summary>
        /// FileType is an element, not an attribute, unlike most settings in this class.
        /// </summary>
        [XmlElement("FileType")]
        public ExportFileType ExportFileType { get; set; }

        [XmlElement("TaskDateFormat")]
        public string TaskDateFormat { get; set; }

        /// <summary>
        /// The element is named ExportSettings although the property is SettingsXml; the XML name
        /// is what must stay stable.
        /// </summary>
        [XmlElement("ExportSettings")]
        public ActivityExportSettingsEntity SettingsXml { get; set; }
        [Trim]
        [XmlAttribute("DataExportType")]
        public string DataExportType { get; set; }

        [XmlElement("NonActivityFilterDetail")]
        public NonActivityFilterEntity NonActivityFilterXml { get; set; }
    }

    [Serializable]
    public class NonActivityFilterEntity
    {
        /// <summary>
        /// These nullable dates are XmlIgnore and nothing in this class ties them to StartDateStr
        /// or EndDateStr, so code using both forms must convert between them itself.
        /// </summary>
        [XmlIgnore]
        public DateTime? StartDate { get; set; }
        [XmlIgnore]
        public DateTime? EndDate { get; set; }

        [XmlAttribute("startdate")]
        public string StartDateStr { get; set; }

        [XmlAttribute("enddate")]
        public string  EndDateStr { get; set; }

        /// <summary>
        /// Value-type attributes such as this enum and the two flags below are always written, even
        /// at their default values.
        /// </summary>
        [XmlAttribute("daterangetype")]
        public DateRangeType DateRangeType { get; set; }

        [XmlAttribute("createdatechecked")]
        public bool CreateDateChecked { get; set; }

        [XmlAttribute("lastmodifieddatechecked")]
        public bool LastModifiedDateChecked { get; set; }
    }

    [Serializable]
    public class TaskPushJobReportDataEntity
    {
        [XmlAttribute("Period")]
        public DateRangeType Period { get; set; }

        [XmlElement("FileType")]
        public ExportFileType ExportFileType { get; set; }

        /// <summary>
        /// The string form is the one serialized; it is derived from StartDate on each get, so the
        /// two can never disagree.
        /// </summary>
        [Trim]
        [XmlAttribute("StartDate")]
        public string StartDateStr
        {
            get
            {
                // A null StartDate returns null, and a null string attribute is left out of the
                // XML.
                if (StartDate == null)
                    return null;
                else
                    return StartDate.Value.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            }
            set
            {
                // Empty or missing text clears the date instead of attempting a parse.
                if (string.IsNullOrEmpty(value))
                {
                    StartDate = null;
                }
                else
                {
                    try
                    {
                        CultureInfo ci = System.Globalization.CultureInfo.InvariantCulture;
                        string[] dateFormat = new[] { "yyyy-MM-dd HH:mm:ss" };
                        // ParseExact with the single pattern rejects any other layout, such as one
                        // with a "T" separator or fractional seconds. AssumeLocal marks the parsed
                        // value as local time.
                        StartDate = DateTime.ParseExact(value, dateFormat, ci, System.Globalization.DateTimeStyles.AssumeLocal);
                    }
                    catch (Exception)
                    {
                        // Any parse failure is swallowed and leaves StartDate null, so malformed
                        // XML text yields a missing date instead of an exception.
                        StartDate = null;
                    }
                }
            }
        }

        [XmlIgnore]
        public DateTime? StartDate { get; set; }

        /// <summary>
        /// Mirrors StartDateStr exactly: same pattern, invariant culture, local assumption, and
        /// null on empty or unparsable text.
        /// </summary>
        [Trim]
        [XmlAttribute("EndDate")]
        public string EndDateStr
        {
            get
            {
                if (EndDate == null)
                    return null;
                else
                    return EndDate.Value.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    EndDate = null;
                }
                else
                {
                    try
                    {
                        CultureInfo ci = System.Globalization.CultureInfo.InvariantCulture;
                        string[] dateFormat = new[] { "yyyy-MM-dd HH:mm:ss" };
                        EndDate = DateTime.ParseExact(value, dateFormat, ci,System.Globalization.DateTimeStyles.AssumeLocal);
                    }
                    catch (Exception)
                    {
                        EndDate = null;
                    }
                }
            }
        }

        [XmlIgnore]
        public DateTime? EndDate { get; set; }

        [Trim]
        [XmlAttribute("RecipientEmail")]
        public string RecipientEmail { get; set; }

        [Trim]
        [XmlAttribute("SenderEmail")]
        public string SenderEmail { get; set; }

        [Trim]
        [XmlAttribute("EmailUserID")]
        public string EmailUserID { get; set; }

        [Trim]
        [XmlAttribute("EmailPassword")]
        public string EmailPassword { get; set; }

        [Trim]
        [XmlAttribute("EmailServerName")]
        public string EmailServerName { get; set; }

        /// <summary>
        /// Missing from the XML, this stays 0.
        /// </summary>
        [XmlAttribute("EmailPort")]
        public int EmailPort { get; set; }

        [Trim]
        [XmlAttribute("EmailEnableSSL")]
        public bool EmailEnableSSL { get; set; }

        [Trim]
        [XmlAttribute("FTPName")]
        public string FTPName { get; set; }

        [Trim]
        [XmlAttribute("FTpUser")]
        public string FTpUser { get; set; }

        [Trim]
        [XmlAttribute("FTPPassword")]
        public string FTPPassword { get; set; }

        [Trim]
        [XmlAttribute("FTPFolder")]
        public string FTPFolder { get; set; }

        [XmlAttribute("UsePassiveMode")]
        public bool UsePassiveMode { get; set; }

        [Trim]
        [XmlAttribute("BillingFilePath")]
        public string BillingFilePath { get; set; }

        [XmlAttribute("ReportID")]
        public Guid ReportID { get; set; }

        [XmlAttribute("FilterID")]
        public Guid FilterID { get; set; }

        [XmlAttribute("UserID")]
        public Guid UserID { get; set; }

        [Trim]
        [XmlAttribute("FolderPath")]
        public string FolderPath { get; set; }

        [Trim]
        [XmlAttribute("DomainUserName")]
        public string DomainUserName { get; set; }

        [Trim]
        [XmlAttribute("DomainPassword")]
        public string DomainPassword { get; set; }

        [XmlAttribute("ReportProfileID")]
        public Guid ReportProfileID { get; set; }

        [XmlAttribute("FileManagerOption")]
        public bool FileManagerOption { get; set; }

        /// <summary>
        /// Enum attributes are written as member names; a name not in the enum fails
        /// deserialization.
        /// </summary>
        [XmlAttribute("FileManagerRegion")]
        public EpremiumRegion FileManagerRegion { get; set; }

        [XmlAttribute("ReportTitle")]
        public string ReportTitle { get; set; }

        [XmlAttribute("InvoiceMask")]
        public string InvoiceMask { get; set; }

        [XmlAttribute("StartNumber")]
        public string StartNumber { get; set; }

        [XmlAttribute("IsSplitByLocation")]
        public bool IsSplitByLocation { get; set; }

        /// <summary>
        /// Like the other value-type attributes, this is written even when left at the enum's zero
        /// value.
        /// </summary>
        [XmlAttribute("FileManagerUploadRegionType")]
        public FileManagerUploadRegionType FileManagerUploadRegionType { get; set; }
    }
}
