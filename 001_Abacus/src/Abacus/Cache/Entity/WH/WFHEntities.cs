using System;
using System.Xml.Serialization;

using DalvoZa.Business.Entity;
using DalvoZa.Common;

namespace Abacus.Cache.Entity.WH
{
    /// <summary>
    /// WFHJobStoreEntity
    /// </summary>
    [Serializable]
    [XmlType("wfhjobstore")]
    public class WFHJobStoreEntity : BaseEntity
    {
        /// <summary>
        /// JobStore ID
        /// </summary>
        [XmlElement("jobstoreid")]
        public Guid JobStoreId { get; set; }

        /// <summary>
        /// DelegatedUserEmails
        /// </summary>
        [Trim]
        [XmlElement("delegateduseremails")]
        public string DelegatedUserEmails { get; set; }

        /// <summary>
        /// Job Name
        /// </summary>
        [Trim]
        [XmlElement("jobname")]
        public string JobName { get; set; }

        /// <summary>
        /// Jobstore Content
        /// </summary>
        [Trim]
        [XmlElement("jobstorecontent")]
        public string JobStoreContent { get; set; }

        /// <summary>
        /// Jobstore Billing State Content
        /// </summary>
        [Trim]
        [XmlElement("jobstorebillingstatecontent")]
        public string JobStoreBillingStateContent { get; set; }

        /// <summary>
        /// Spool File Path
        /// </summary>
        [Trim]
        [XmlElement("spoolfilepath")]
        public string SpoolFilePath { get; set; }

        /// <summary>
        /// Spool File Status
        /// </summary>
        [XmlElement("spoolfilestatus")]
        public int SpoolFileStatus { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        [XmlElement("status")]
        public byte Status { get; set; }

        /// <summary>
        /// Created date
        /// </summary>
        [XmlAttribute("createdateutc")]
        public DateTime CreateDateUtc { get; set; }

        /// <summary>
        /// Processed status
        /// </summary>
        [XmlAttribute("processed")]
        public int Processed { get; set; }
    }

    /// <summary>
    /// WFHActivity
    /// </summary>
    [Serializable]
    [XmlType("wfhactivity")]
    public class WFHActivity : BaseEntity
    {
        /// <summary>
        /// Activity ID
        /// </summary>
        [XmlElement("activityid")]
        public Guid ActivityID { get; set; }

        /// <summary>
        /// Activity Content
        /// </summary>
        [XmlElement("activitycontent")]
        public string ActivityContent { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        [XmlAttribute("status")]
        public byte Status { get; set; }

        /// <summary>
        /// Created date
        /// </summary>
        [XmlAttribute("createdateutc")]
        public DateTime CreateDateUtc { get; set; }
    }

    /// <summary>
    /// WFHAddActivityRequest
    /// </summary>
    [Serializable]
    [XmlType("wfhaddactivityrequest")]
    public class WFHAddActivityRequest
    {
        /// <summary>
        /// WFHActivity
        /// </summary>
        [XmlElement("wfhactivity")]
        public WFHActivity WFHActivity { get; set; }
    }

    /// <summary>
    /// WFHAddJobStoreRequest
    /// </summary>
    [Serializable]
    [XmlType("wfhaddjobstorerequest")]
    public class WFHAddJobStoreRequest
    {
        /// <summary>
        /// WFHJobStore
        /// </summary>
        [XmlElement("wfhjobstore", Type = typeof(WFHJobStoreEntity))]
        public WFHJobStoreEntity WFHJobStore { get; set; }
    }
}
