using System;
using System.Xml.Serialization;
using DalvoZa.Business.Entity;
using DalvoZa.Central.Business.Entity;
using DalvoZa.Common;

namespace Abacus.Cache.Entity.WH
{
    #region [Sync Jobs]

    /// <summary>
    /// WFH sync jobs
    /// </summary>
    [Serializable]
    [XmlType("wfhsyncjobs")]
    public class WFHSyncJobs:DalvoZa.Central.Business.Entity.BaseEntity
    {
        #region Xml Persist Members

        /// <summary>
        /// JobID
        /// </summary>
        [XmlElement("jobid")]
        public Guid JobID { get; set; }

        /// <summary>
        /// JobContent
        /// </summary>
        [XmlElement("jobcontent")]
        public string JobContent { get; set; }

        /// <summary>
        /// JobType
        /// </summary>
        [XmlAttribute("jobtype")]
        public WFHJobType JobType { get; set; }
        #endregion
    }
    #endregion
}
