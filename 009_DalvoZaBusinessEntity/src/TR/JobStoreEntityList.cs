using System;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace DalvoZa.Business.Entity.TR
{
    /// <summary>
    /// This class is created to process entity list, mainly used for xml serialization
    /// </summary>
    [Serializable]
    [XmlRoot("jobstore_list")]
    public class JobStoreEntityList
    {
        /// <summary>
        /// Get / set JobStoreEntity list
        /// </summary>
        [XmlElement("jobstore")]
        public List<JobStoreEntity> Documents { get; set; }
        
    }
}
