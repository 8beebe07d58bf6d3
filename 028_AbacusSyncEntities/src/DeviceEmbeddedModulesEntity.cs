/*
 * Models a device's embedded-module record and the XML tree that describes its tracking
 * configuration. DeviceEmbeddedModulesEntity holds plain IDs, dates and text plus a
 * CopyTrackDataEntity. That object nests a device element, which nests a configuration element
 * holding field entries and an optional default configuration with billing items. Each constructor
 * in the XML chain creates its child object or list, so a newly built CopyTrackDataEntity can be
 * filled in or serialized down to the field list without null checks. Yes/no switches are stored
 * as lowercase text rather than booleans, with their defaults set in the device constructor.
 */
using System;

namespace AbacusSync.Entities
{
    public class DeviceEmbeddedModulesEntity : BaseEntity
    {
        /// <summary>
        /// ConfigData starts as an empty string; the full constructor below then overwrites it with
        /// whatever the caller passes, null included.
        /// </summary>
        public DeviceEmbeddedModulesEntity()
        {
            ConfigData = string.Empty;
        }

        /// <summary>
        /// The default constructor does not create CopyTrackingData, so it is null unless it is
        /// passed here or assigned later.
        /// </summary>
        public DeviceEmbeddedModulesEntity(Guid embeddedID, Guid deviceID, string configData,
            CopyTrackDataEntity copyTrackingData, DateTime createDateUtc, DateTime lastModifiedUtc, string copyBoxName, string hostMachineName) : this()
        {
            EmbeddedID = embeddedID;
            DeviceID = deviceID;
            ConfigData = configData;
            CopyTrackingData = copyTrackingData;
            CreateDateUtc = createDateUtc;
            LastModifiedUtc = lastModifiedUtc;
            CopyBoxName = copyBoxName;
            HostMachineName = hostMachineName;
        }

        public Guid EmbeddedID { get; set; }

        public Guid DeviceID { get; set; }

        public string ConfigData { get; set; }

        public DateTime CreateDateUtc { get; set; }

        public DateTime LastModifiedUtc { get; set; }

        public string CopyBoxName { get; set; }

        public string HostMachineName { get; set; }

        public CopyTrackDataEntity CopyTrackingData { get; set; }
    }

    /// <summary>
    /// Member names become XML text through ToString().ToLower(), so NO gives "no" and Yes gives
    /// "yes"; renaming a member changes the stored text.
    /// </summary>
    public enum YesNoValue
    {
        NO = 0,
        Yes = 1,
    }

    /// <summary>
    /// As a document root this type is written as copytracking; AnonymousType keeps it from being a
    /// named schema type.
    /// </summary>
    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    [System.Xml.Serialization.XmlRoot("copytracking")]
    public class CopyTrackDataEntity
    {
        /// <summary>
        /// Creating the device child here means DeviceData is set right after construction, though
        /// deserialization or the setter can replace it.
        /// </summary>
        public CopyTrackDataEntity()
        {
            this.DeviceData = new CopyTrackDeviceEntity();
        }

        [System.Xml.Serialization.XmlElement("device")]
        public CopyTrackDeviceEntity DeviceData { get; set; }
    }

    [System.Xml.Serialization.XmlRoot("device")]
    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    public class CopyTrackDeviceEntity
    {
        /// <summary>
        /// Text attributes start empty rather than null, so they are written as empty attributes
        /// instead of being left out.
        /// </summary>
        public CopyTrackDeviceEntity()
        {
            ConfigurationData = new CopyTrackConfigEntity();
            Manufacture = string.Empty;
            Model = string.Empty;
            Type = string.Empty;
            CopyType = string.Empty;
            Mode = string.Empty;
            IPAddress = string.Empty;
            CopyBoxName = string.Empty;
            // Four switches default to "yes": copy, scan and fax tracking, and page size choice.
            CopyTrack = YesNoValue.Yes.ToString().ToLower();
            ScanTrack = YesNoValue.Yes.ToString().ToLower();
            FaxTrack = YesNoValue.Yes.ToString().ToLower();
            ChoosePageSize = YesNoValue.Yes.ToString().ToLower();
            // The remaining nine switches default to "no".
            LoginOnLine = YesNoValue.NO.ToString().ToLower();
            ReprintTrack = YesNoValue.NO.ToString().ToLower();
            AllowBillAtDesk = YesNoValue.NO.ToString().ToLower();
            AllowLoginPrintRetrieval = YesNoValue.NO.ToString().ToLower();
            AllowLoginQS = YesNoValue.NO.ToString().ToLower();
            PrintTrack = YesNoValue.NO.ToString().ToLower();
            EnableProxCard = YesNoValue.NO.ToString().ToLower();
            AuthCardId = YesNoValue.NO.ToString().ToLower();
            CardSelFreg = YesNoValue.NO.ToString().ToLower();
        }

        [System.Xml.Serialization.XmlElement("configuration")]
        public CopyTrackConfigEntity ConfigurationData { get; set; }

        [System.Xml.Serialization.XmlAttribute("manufacture")]
        public string Manufacture { get; set; }

        [System.Xml.Serialization.XmlAttribute("model")]
        public string Model { get; set; }

        [System.Xml.Serialization.XmlAttribute("type")]
        public string Type { get; set; }

        [System.Xml.Serialization.XmlAttribute("copytype")]
        public string CopyType { get; set; }

        [System.Xml.Serialization.XmlAttribute("mode")]
        public string Mode { get; set; }

        [System.Xml.Serialization.XmlAttribute("ipaddress")]
        public string IPAddress { get; set; }

        [System.Xml.Serialization.XmlAttribute("copyboxname")]
        public string CopyBoxName { get; set; }

        [System.Xml.Serialization.XmlAttribute("copytrack")]
        public string CopyTrack { get; set; }

        [System.Xml.Serialization.XmlAttribute("scantrack")]
        public string ScanTrack { get; set; }

        [System.Xml.Serialization.XmlAttribute("faxtrack")]
        public string FaxTrack { get; set; }

        [System.Xml.Serialization.XmlAttribute("choosepagesize")]
        public string ChoosePageSize { get; set; }

        [System.Xml.Serialization.XmlAttribute("loginonline")]
        public string LoginOnLine { get; set; }

        [System.Xml.Serialization.XmlAttribute("reprinttrack")]
        public string ReprintTrack { get; set; }

        [System.Xml.Serialization.XmlAttribute("allowbillatdesk")]
        public string AllowBillAtDesk { get; set; }

        [System.Xml.Serialization.XmlAttribute("allowloginprintretrieval")]
        public string AllowLoginPrintRetrieval { get; set; }

        [System.Xml.Serialization.XmlAttribute("allowloginqs")]
        public string AllowLoginQS { get; set; }

        [System.Xml.Serialization.XmlAttribute("printtrack")]
        public string PrintTrack { get; set; }

        [System.Xml.Serialization.XmlAttribute("enableproxcard")]
        public string EnableProxCard { get; set; }

        [System.Xml.Serialization.XmlAttribute("authcardid")]
        public string AuthCardId { get; set; }

        [System.Xml.Serialization.XmlAttribute("cardselfreg")]
        public string CardSelFreg { get; set; }

        /// <summary>
        /// Unlike the switches, this value is an int and starts at 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("cardnavmode")]
        public int CardNavMode { get; set; }
    }

    [System.Xml.Serialization.XmlRoot("configuration")]
    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    public class CopyTrackConfigEntity
    {
        /// <summary>
        /// The list starts empty, so each field element read from XML is appended to it, and an
        /// unfilled list serializes as no field elements.
        /// </summary>
        public CopyTrackConfigEntity()
        {
            this.Fields = new System.Collections.Generic.List<CopyTrackFieldsEntity>();
        }

        [System.Xml.Serialization.XmlElement("field")]
        public System.Collections.Generic.List<CopyTrackFieldsEntity> Fields { get; set; }

        /// <summary>
        /// This property has no XML attribute, so XmlSerializer names its element after the
        /// property, DefaultConfiguration; the XmlRoot on its type applies only when it is the
        /// root. The constructor does not create it, so it stays null, and is not written, unless
        /// assigned.
        /// </summary>
        public DefaultConfigurationEntity DefaultConfiguration { get; set; }
    }

    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    [System.Xml.Serialization.XmlRoot("field")]
    public class CopyTrackFieldsEntity
    {
        /// <summary>
        /// String attributes start empty, while the int attributes Validation, Sort, Display,
        /// FieldType and EntryType start at 0.
        /// </summary>
        public CopyTrackFieldsEntity()
        {
            Name = string.Empty;
            DisplayText = string.Empty;
            FieldId = string.Empty;
            PredefType = string.Empty;
            ParentFieldId = string.Empty;
        }

        [System.Xml.Serialization.XmlAttribute("name")]
        public string Name { get; set; }

        [System.Xml.Serialization.XmlAttribute("validation")]
        public int Validation { get; set; }

        [System.Xml.Serialization.XmlAttribute("sort")]
        public int Sort { get; set; }

        [System.Xml.Serialization.XmlAttribute("display")]
        public int Display { get; set; }

        [System.Xml.Serialization.XmlAttribute("displaytext")]
        public string DisplayText { get; set; }

        [System.Xml.Serialization.XmlAttribute("fieldtype")]
        public int FieldType { get; set; }

        [System.Xml.Serialization.XmlAttribute("entrytype")]
        public int EntryType { get; set; }

        [System.Xml.Serialization.XmlAttribute("fieldid")]
        public string FieldId { get; set; }

        [System.Xml.Serialization.XmlAttribute("predeftype")]
        public string PredefType { get; set; }

        [System.Xml.Serialization.XmlAttribute("parentfieldid")]
        public string ParentFieldId { get; set; }

        /// <summary>
        /// Kept only in memory; it is not read from or written to XML.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsSelected { get; set; }
    }

    [System.Xml.Serialization.XmlRoot("defaultconfiguration")]
    public class DefaultConfigurationEntity
    {
        /// <summary>
        /// The list and the three text attributes are initialized, so an empty default
        /// configuration serializes with empty attributes and no billing elements.
        /// </summary>
        public DefaultConfigurationEntity()
        {
            this.BillingItems = new System.Collections.Generic.List<BillingItems>();
            Billcode = string.Empty;
            Medianname = string.Empty;
            Notes = string.Empty;
        }

        /// <summary>
        /// Reuses the BillingItems type, so the same attribute layout applies here as inside
        /// ActivityBillingEntity.
        /// </summary>
        [System.Xml.Serialization.XmlElement("billing")]
        public System.Collections.Generic.List<BillingItems> BillingItems { get; set; }

        [System.Xml.Serialization.XmlAttribute("billcode")]
        public string Billcode { get; set; }

        [System.Xml.Serialization.XmlAttribute("medianname")]
        public string Medianname { get; set; }

        [System.Xml.Serialization.XmlAttribute("notes")]
        public string Notes { get; set; }
    }
}
