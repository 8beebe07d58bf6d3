/*
 * XML response describing one driver by name, INF file, class, version, architecture, type,
 * reference and status, keyed by a Guid DriverId. The XmlType and XmlElement attributes fix the
 * lowercase names the serializer reads and writes.
 */
using DalvoZa.Common;
using System;
using System.Xml.Serialization;

namespace Abacus.RemoteAgent.Lib.DTO
{
    [Serializable]
    [XmlType("getdriverdetailsresponse")]
    public class DriverDetailsResponse
    {
        #region | Public Properties |

        [XmlElement("name")]
        public string Name { get; set; }

        [XmlElement("inffilename")]
        public string InfFileName { get; set; }

        /// <summary>
        /// DriverClassID is carried as text, while DriverClass below uses its own DriverClass type.
        /// </summary>
        [XmlElement("driverclassid")]
        public string DriverClassID { get; set; }

        [XmlElement("driverversion")]
        public string DriverVersion { get; set; }

        [XmlElement("driverarchitecture")]
        public DriverArchitecture DriverArchitecture { get; set; }

        [XmlElement("driverid")]
        public Guid DriverId { get; set; }

        [XmlElement("drivertype")]
        public DriverType DriverType { get; set; }

        [XmlElement("driverreference")]
        public string DriverReference { get; set; }

        [XmlElement("driverclass")]
        public DriverClass DriverClass { get; set; }

        [XmlElement("status")]
        public Status Status { get; set; }

        #endregion | Public Properties |

    }
}
