using System;
using System.Xml.Serialization;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.AM
{
    /// <summary>
    /// An entity class represents the Data Syncronization (DS) import values for Departmetns 
    /// </summary>
    [Serializable]
    public class DSDepartmentImportValues : BaseEntity
    {
        /// <summary>
        /// Gets or sets the name of the department
        /// </summary>
        /// <value>The department name</value>
        [Trim]
        [XmlElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the department number of the department
        /// </summary>
        /// <value>The department number</value>
        [Trim]
        [XmlElement("departmentnumber")]
        public string DepartmentNumber { get; set; }

        /// <summary>
        /// Gets or sets the status of the department
        /// </summary>
        /// <value>The status</value>
        [XmlElement("status")]
        public byte Status { get; set; }

        /// <summary>
        /// Gets or sets the flags of the department
        /// </summary>
        /// <value>The flags</value>
        [XmlElement("flags")]
        public int Flags { get; set; }

    }
}
