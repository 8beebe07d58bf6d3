/*
 * Driver metadata exchanged as XML: names, INF file, class, version, architecture, type, checksum
 * and status. It is nested as driverinfo in device and package messages and as driverdetails in
 * GetDriverDetailsResponse.
 */
using DalvoZa.Common;
using System;
using System.Xml.Serialization;

namespace Abacus.RemoteAgent.DTO
{
    [Serializable]
    [XmlType("driverdetails")]
    public class DriverDetails
    {
        [XmlElement("name")]
        public string Name { get; set; }

        [XmlElement("modelname")]
        public string ModelName { get; set; }

        [XmlElement("inffilename")]
        public string InfFileName { get; set; }

        [XmlElement("driverclassid")]
        public string DriverClassID { get; set; }

        [XmlElement("driverversion")]
        public string DriverVersion { get; set; }

        [XmlElement("driverarchitecture")]
        public DriverArchitecture DriverArchitecture { get; set; }

        /// <summary>
        /// A Guid, so an absent element reads as Guid.Empty rather than null.
        /// </summary>
        [XmlElement("driverid")]
        public Guid DriverId { get; set; }

        [XmlElement("drivertype")]
        public DriverType DriverType { get; set; }

        [XmlElement("driverreference")]
        public string DriverReference { get; set; }

        [XmlElement("driverclass")]
        public DriverClass DriverClass { get; set; }

        [XmlElement("driverchecksum")]
        public string DriverCheckSum { get; set; }

        /// <summary>
        /// Enum values serialize by member name.
        /// </summary>
        [XmlElement("status")]
        public Status Status { get; set; }
        /// <summary>
        /// XmlSerializer needs this parameterless constructor.
        /// </summary>
        public DriverDetails()
        {
        }
    }
}
