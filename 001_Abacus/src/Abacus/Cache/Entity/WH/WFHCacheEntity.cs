using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using DalvoZa.Business.Entity;
using DalvoZa.Business.Entity.TR;
using DalvoZa.Business.Entity.AB;
using DalvoZa.Business.Entity.BM;
using DalvoZa.Central.Business.Entity;
using DalvoZa.Common;

namespace Abacus.Cache.Entity.WH
{
    /********************************XML SERIVALIZED CACHE**************************/
    #region XML SERIVALIZED CACHE
    /// <summary>
    /// Class to hold the whole popup cache
    /// </summary>
    [Serializable]
    [XmlType("wfhpopupcache")]
    public class WFHPopupCache
    {        
        /// <summary>
        /// Sender Information
        /// </summary>
        [XmlElement("sender")]
        public SenderInfo SenderInfo { get; set; }

        /// <summary>
        /// Cache update interval
        /// </summary>
        [XmlElement("cache_update_interval")]
        public int CacheUpdateInterval { get; set; }

        /// <summary>
        /// Runtime configuration (configuration need to be used in runtime)
        /// </summary>
        [XmlElement("runtime_configuration")]
        public PluginList Plugins { get; set; }

        /// <summary>
        /// Billing Field details
        /// </summary>
        [XmlElement("billingfielddetails")]
        public BillingFieldDetails BillingFieldDetails { get; set; }

        /// <summary>
        /// User Preferences 
        /// </summary>
        [XmlElement("userpreferences")]
        public UserPreferences UserPreferences { get; set; }

        /// <summary>
        /// Other settings
        /// </summary>
        [XmlElement("othersettings")]
        public OtherSettings OtherSettings { get; set; }

        /// <summary>
        /// Print Provider  mapping list
        /// </summary>
        [XmlElement("printprovidermappings")]
        public WFHPrintProviderMappings PrintProviderMappings { get; set; }

        /// <summary>
        /// Additional Info
        /// </summary>
        [XmlElement("additionalinfo")]
        public AdditionalInfo AdditionalInfo { get; set; }

        
    }

    /// <summary>
    /// Billing Field Details
    /// </summary>
    [Serializable]
    [XmlType("billingfielddetails")]
    public class BillingFieldDetails
    {
        /// <summary>
        /// Billing fields
        /// </summary>
        [XmlArray(ElementName="fields")]
        public List<Field> BillingFields { get; set; }

        /// <summary>
        /// Departments
        /// </summary>
        [XmlElement("departments")]
        public GenericField Departments { get; set; }

        /// <summary>
        /// Clients
        /// </summary>
        [XmlElement("clients")]
        public GenericField Clients { get; set; }

        /// <summary>
        /// BillingTypeCodes
        /// </summary>
        [XmlElement("billingtypecodes")]
        public GenericField BillingTypeCodes { get; set; }

        /// <summary>
        /// GlobalComments
        /// </summary>
        [XmlElement("globalcomments")]
        public GenericField GloablComments { get; set; }

        /// <summary>
        /// Equipments
        /// </summary>
        [XmlElement("equipments")]
        public List<Equipment> Equipments { get; set; }

        /// <summary>
        /// medias
        /// </summary>
        [XmlElement("medias")]
        public GenericField MediaList { get; set; }

        /// <summary>
        /// Queues
        /// </summary>
        [XmlArray(ElementName = "queues")]
        public List<Device> Devices { get; set; }
    }

    /// <summary>
    /// Other settings
    /// </summary>
    [Serializable]
    [XmlType("othersettings")]
    public class OtherSettings
    {
        /// <summary>
        /// Batch settings
        /// </summary>
        [XmlElement("batch")]
        public BatchSettings BatchSettings { get; set; }

        /// <summary>
        /// Snooze settings
        /// </summary>
        [XmlElement("snooze")]
        public SnoozeSettings SnoozeSettings { get; set; }

        /// <summary>
        /// Config Settings
        /// </summary>
        [XmlElement("config")]
        public ConfigSettings ConfigSettings { get; set; }

        /// <summary>
        /// External links
        /// </summary>
        [XmlElement("external_links")]
        public ExternalLinks ExternalLinks { get; set; }

        /// <summary>
        /// Activity Query settings
        /// </summary>
        [XmlElement("activityquery")]
        public ActivityQuerySetting ActivityQuery { get; set; }

        /// <summary>
        /// Stored as the "pagesizeunit" element. It is a plain int with no unit set here. If the
        /// element is missing, deserialization leaves it at 0. XmlSerializer writes elements in the
        /// order they are declared, so moving this property changes where it appears in the XML.
        /// </summary>
        [XmlElement("pagesizeunit")]
        public int PageSizeUnit { get; set; }
    }

    /// <summary>
    /// WFHPrintProviderMappings
    /// </summary>
    [Serializable]
    [XmlType("printprovidermappings")]
    public class WFHPrintProviderMappings
    {
        /// <summary>
        /// flag to indicate whether the user is allowed to select mapping or not
        /// </summary>
        public bool AllowUserToSelectMapping { get; set; }

        /// <summary>
        /// List of maps
        /// </summary>
        public List<DalsaRixProviderMappingEntity> PrintProviderMappings { get; set; }
    }

    /// <summary>
    /// Additional info
    /// </summary>
    [Serializable]
    [XmlType("additionalinfo")]
    public class AdditionalInfo
    {
        /// <summary>
        /// Account Name
        /// </summary>
        [XmlElement("accountname")]
        public string AccountName { get; set; }

        /// <summary>
        /// Account Address 1
        /// </summary>
        [XmlElement("accountaddress1")]
        public string AccountAddress1 { get; set; }

        /// <summary>
        /// Account Code
        /// </summary>
        [XmlElement("accountcode")]
        public string AccountCode { get; set; }

        /// <summary>
        /// Account Phone
        /// </summary>
        [XmlElement("accountphonemobile")]
        public string AccountPhoneMobile { get; set; }

        /// <summary>
        /// Account Email
        /// </summary>
        [XmlElement("accountemail")]
        public string AccountEmail { get; set; }

        /// <summary>
        /// PR Delegate To User Email
        /// </summary>
        [XmlElement("prdelegatetouseremail")]
        public string PRDelegateToUserEmail { get; set; }

        /// <summary>
        /// Hours to keep records while syncing jobstore
        /// </summary>
        [XmlElement("hourstokeeprecords")]
        public int HoursToKeepRecords { get; set; }

        /// <summary>
        /// Root billing fields info
        /// </summary>
        [XmlArray("rootbillingfieldsinfo")]
        public List<RootBillingFieldInfo> RootBillingFieldsInfo { get; set; }
    }

    /// <summary>
    /// Root billing field info
    /// </summary>
    [Serializable]
    [XmlType("rootbillingfieldinfo")]
    public class RootBillingFieldInfo
    {
        /// <summary>
        /// Field Id
        /// </summary>
        [XmlElement("fieldid")]
        public Guid FieldId { get; set; }

        /// <summary>
        /// Predefined Type
        /// </summary>
        [XmlElement("predefinedtype")]
        public int PredefinedType { get; set; }

        /// <summary>
        /// Count
        /// </summary>
        [XmlElement("count")]
        public int Count { get; set; }
    }

    #endregion XML SERIVALIZED CACHE
    /********************************XML SERIVALIZED CACHE**************************/

    /// <summary>
    /// Class to hold the WFH cache entities
    /// </summary>
    public class WFHCacheEntity
    {
    }
}
