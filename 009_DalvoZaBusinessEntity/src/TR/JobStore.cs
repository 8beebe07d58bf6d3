/*
 * Models a stored print job, and XmlSerializer maps it to a jobstore element with one attribute
 * per field. These include counts of copies, pages, colour and duplex pages, sizes, file details,
 * status flags and owner type. Three date values, submit, create and job expiry, are each kept as
 * a nullable DateTime marked XmlIgnore. Each is exposed to XML through a paired string property
 * that formats and parses "yyyy-MM-dd HH:mm:ss". Several other fields are XmlIgnore and exist only
 * in memory. A separate small class carries a job id with status and delete flags for
 * post-processing.
 */
using System;
using DalvoZa.Common;
using System.Xml.Serialization;
using System.ComponentModel;
namespace DalvoZa.Business.Entity.TR
{
    [Serializable()]
    [XmlType("jobstore")]
    public class JobStoreEntity : BaseEntity
    {
        /// <summary>
        /// The storeid attribute fills JobID, which is a Guid, so a non-GUID value fails
        /// deserialization.
        /// </summary>
        [XmlAttribute("storeid")]
        public Guid JobID { get; set; }
        [Trim]
        [XmlAttribute("docname")]
        public string JobName { get; set; }
        [XmlAttribute("userid")]
        public Guid UserID { get; set; }
        [Trim]
        [XmlAttribute("username")]
        public string UserName { get; set; }
        [XmlAttribute("copies")]
        public int Copies { get; set; }
        /// <summary>
        /// The pages attribute is stored in Originals.
        /// </summary>
        [XmlAttribute("pages")]
        public int Originals { get; set; }
        [XmlAttribute("colorpages")]
        public int ColorPages { get; set; }
        [XmlAttribute("duplex")]
        public int DuplexPages { get; set; }
        [XmlAttribute("width")]
        public double Width { get; set; }
        [XmlAttribute("length")]
        public double Length { get; set; }

        /// <summary>
        /// The getter returns null when SubmitDate has no value, and XmlSerializer leaves out a
        /// string attribute that is null.
        /// </summary>
        [Trim]
        [XmlAttribute("submitdate")]
        public string SubmitDateStr
        {
            get
            {
                if (!SubmitDate.HasValue)
                    return null;
                return SubmitDate.Value.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            }
            set
            {
                // An empty string clears the date. Text that does not match the format is caught
                // and also becomes null, so a bad date never stops the rest of the job from
                // loading.
                if (string.IsNullOrEmpty(value))
                    SubmitDate = null;
                else
                {
                    try
                    {
                        System.Globalization.CultureInfo cultureInfo = System.Globalization.CultureInfo.InvariantCulture;
                        string[] formats = { "yyyy-MM-dd HH:mm:ss" };
                        SubmitDate = DateTime.ParseExact(value, formats, cultureInfo, System.Globalization.DateTimeStyles.AssumeLocal);
                    }
                    catch (Exception exp)
                    {
                        SubmitDate = null;
                    }

                }
            }
        }
        /// <summary>
        /// This is the typed value behind submitdate. Setting it changes what SubmitDateStr
        /// returns.
        /// </summary>
        [XmlIgnore()]
        public DateTime? SubmitDate { get; set; }

        [Trim]
        [XmlAttribute("machinename")]
        public string MachineName { get; set; }
        [Trim]
        [XmlAttribute("application")]
        public string Application { get; set; }
        [Trim]
        [XmlAttribute("jobidentifier")]
        public string JobUUID { get; set; }
        [Trim]
        [XmlAttribute("printerdriver")]
        public string PrintDriver { get; set; }
        [Trim]
        [XmlAttribute("filepath")]
        public string FilePath { get; set; }
        [XmlAttribute("filesize")]
        public long FileSize { get; set; }
        [XmlAttribute("language")]
        public int Language { get; set; }
        [XmlAttribute("entrytype")]
        public short EntryType { get; set; }

        /// <summary>
        /// Follows the same pattern as SubmitDateStr, backed by CreateDateUtc: null is omitted,
        /// empty text clears the value and unparseable text is swallowed as null.
        /// </summary>
        [Trim]
        [XmlAttribute("createdate")]
        public string CreateDateStr
        {
            get
            {
                if (!CreateDateUtc.HasValue)
                    return null;
                return CreateDateUtc.Value.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    CreateDateUtc = null;
                else
                {
                    try
                    {
                        System.Globalization.CultureInfo cultureInfo = System.Globalization.CultureInfo.InvariantCulture;
                        string[] formats = { "yyyy-MM-dd HH:mm:ss" };
                        CreateDateUtc = DateTime.ParseExact(value, formats, cultureInfo, System.Globalization.DateTimeStyles.AssumeLocal);
                    }
                    catch (Exception exp)
                    {
                        CreateDateUtc = null;
                    }

                }

            }
        }
        [XmlIgnore()]
        public DateTime? CreateDateUtc { get; set; }

        [Trim]
        [XmlAttribute("trackmodule")]
        public string TrackModule { get; set; }
        /// <summary>
        /// With DefaultValue(0), XmlSerializer omits the status attribute when it equals 0. A
        /// missing attribute leaves the default 0, so the value round-trips either way.
        /// </summary>
        [XmlAttribute("status")]
        [DefaultValue(0)]
        public int Status { get; set; }
        [XmlAttribute("processed")]
        public int Processed { get; set; }
        [XmlAttribute("printed")]
        public int Printed { get; set; }
        [XmlAttribute("flags")]
        public int Flags { get; set; }
        /// <summary>
        /// XmlIgnore keeps the modification time out of the jobstore element, so it survives only
        /// in memory or through other mapping code.
        /// </summary>
        [XmlIgnore()]
        public DateTime? LastModifiedUtc { get; set; }
        [XmlAttribute("collate")]
        public bool Collate { get; set; }
        [XmlAttribute("devicename")]
        public string DeviceName { get; set; }
        [XmlAttribute("jobticket")]
        public int JobTicket { get; set; }
        [XmlAttribute("isunsupporteddoc")]
        public bool IsUnsupportedDoc { get; set; }
        [XmlAttribute("isvisibledocument")]
        public bool IsVisibleDocument { get; set; }
        /// <summary>
        /// An enum attribute is written as the enum member's name. A value with no matching member
        /// cannot be read back.
        /// </summary>
        [XmlAttribute("jobownertype")]
        public JobOwnerType JobOwnerType { get; set; }
        /// <summary>
        /// These XmlIgnore members never appear in the XML, so a job that is serialized and read
        /// back loses them.
        /// </summary>
        [XmlIgnore]
        public ActivityMode ActivityMode { get; set; }

        [XmlIgnore]
        public bool IsBillingAvailable { get; set; }

        [XmlIgnore]
        public string DelegatedUserEmails { get; set; }

        [XmlIgnore]
        public DateTime? JobExpiryDate { get; set; }

        /// <summary>
        /// The expiry date uses the same string-backed pattern as the other dates, backed by
        /// JobExpiryDate, including turning unparseable text into null.
        /// </summary>
        [Trim]
        [XmlAttribute("jobexpirydate")]
        public string JobExpiryDateStr
        {
            get
            {
                if (!JobExpiryDate.HasValue)
                    return null;
                return JobExpiryDate.Value.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    JobExpiryDate = null;
                else
                {
                    try
                    {
                        System.Globalization.CultureInfo cultureInfo = System.Globalization.CultureInfo.InvariantCulture;
                        string[] formats = { "yyyy-MM-dd HH:mm:ss" };
                        JobExpiryDate = DateTime.ParseExact(value, formats, cultureInfo, System.Globalization.DateTimeStyles.AssumeLocal);
                    }
                    catch (Exception exp)
                    {
                        JobExpiryDate = null;
                    }

                }

            }
        }

    }
    /// <summary>
    /// This class is used to set Is Visible  and status in the JAvaServices from API
    /// </summary>
    [Serializable()]
    public class JobStorePostProcessJob
    {
        [Trim]
        public string JobID { get; set; }

        /// <summary>
        /// JobID is a string here, whereas JobStoreEntity uses a Guid. No XML attributes are
        /// declared, so XmlSerializer would write these members as child elements named after the
        /// properties.
        /// </summary>
        public bool Status { get; set; }

        public bool IsDeleteJob { get; set; }
    }

}
