using System;
using System.Xml.Serialization;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.RPT
{
    /// <summary>
    /// When a category's data source list is serialized, Index and Name are written as XML
    /// attributes, not as elements.
    /// </summary>
    [Serializable]
    public class ReportDataSourceEntity
    {
        /// <summary>
        /// Gets or sets Index.
        /// </summary>
        [XmlAttribute("index")]
        public int Index { get; set; }

        /// <summary>
        /// Gets or sets Name.
        /// </summary>
        [Trim()]
        [XmlAttribute("name")]
        public string Name { get; set; }
    }
}
