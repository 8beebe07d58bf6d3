/*
 * Holds the options for an equipment import source: a file with its column delimiter, login
 * details, and an IP address range. String fields become attributes, while the two enums go into
 * child elements.
 */
using System;
using System.Xml.Serialization;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.AB
{
    [Serializable()]
    public class EquipmentImportOptionsEntity
    {
        [XmlAttribute("columndelimiter")]
        public string ColumnDelimiter { get; set; }

        /// <summary>
        /// XmlElement puts this enum in a child element whose text is the enum member name, unlike
        /// the string fields beside it.
        /// </summary>
        [XmlElement("filesourcetype")]
        public LogSourceType FileSourceType { get; set; }

        [XmlAttribute("filename")]
        public string FileName { get; set; }

        [XmlAttribute("username")]
        public string UserName { get; set; }

        [XmlAttribute("password")]
        public string Password { get; set; }

        [XmlAttribute("accountname")]
        public string AccountName { get; set; }

        [XmlAttribute("ipaddressfrom")]
        public string IPAddressFrom { get; set; }

        [XmlAttribute("ipaddressto")]
        public string IPAddressTo { get; set; }

        /// <summary>
        /// Like FileSourceType, written as a child element rather than an attribute.
        /// </summary>
        [XmlElement("networkimporttype")]
        public NetworkImportType NetworkImportType { get; set; }
    }

}
