/*
 * XML-serializable request for adding a remote device; XmlSerializer writes and reads each
 * property under the element name in its attribute, and the type itself under
 * addremotedevicerequest.
 */
using DalvoZa.Common;
using System;
using System.Xml.Serialization;

namespace Abacus.RemoteAgent.DTO
{
    [Serializable]
    [XmlType("addremotedevicerequest")]
    public class AddRemoteDeviceRequest
    {
        [XmlElement("name")]
        public string Name { get; set; }

        [XmlElement("ipaddress")]
        public string IPAddress { get; set; }

        [XmlElement("porttype")]
        public PortType PortType { get; set; }

        [XmlElement("portvalue")]
        public string PortValue { get; set; }

        [XmlElement("snmpstatusenabled")]
        public bool SNMPStatusEnabled { get; set; }

        [XmlElement("snmpcommunityname")]
        public string SNMPCommunityName { get; set; }

        [XmlElement("snmpdeviceindex")]
        public int SNMPDeviceIndex { get; set; }

        [XmlElement("enablelprbytecounting")]
        public bool EnableLPRByteCounting { get; set; }

        [XmlElement("devicecertificateRef")]
        public string DeviceCertificateRef { get; set; }

        [XmlElement("driverId")]
        public Guid DriverId { get; set; }
        
        [XmlElement("driverprofileId")]
        public Guid? DriverProfileId { get; set; }

        [XmlElement("osarchitecture")]
        public OSArchitecture OSArchitecture { get; set; }

        /// <summary>
        /// A plain long rather than an enum, so it is written as a number.
        /// </summary>
        [XmlElement("ostypes")]
        public long OSTypes { get; set; }

        [XmlElement("zoneid")]
        public Guid ZoneId { get; set; }

        [XmlElement("printimporttype")]
        public PrintImportType PrintImportType { get; set; }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor.
        /// </summary>
        public AddRemoteDeviceRequest()
        {
        }
    }
}
