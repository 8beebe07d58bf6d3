/*
 * Device record nested in package replies: identity and zone, network port settings, SNMP and LPR
 * options, a certificate reference, flags and a status string.
 */
using DalvoZa.Common;
using System;
using System.Xml.Serialization;

namespace Abacus.RemoteAgent.DTO
{
    [Serializable]
    [XmlType("deviceinfo")]
    public class RqmDeviceInfo
    {
        [XmlElement("deviceid")]
        public Guid DeviceID { get; set; }

        [XmlElement("name")]
        public string Name { get; set; }

        [XmlElement("equipmentid")]
        public Guid EquipmentID { get; set; }

        /// <summary>
        /// Nullable here, while AddRemoteDeviceRequest.ZoneId is a plain Guid.
        /// </summary>
        [XmlElement("zoneid")]
        public Guid? ZoneID { get; set; }

        [XmlElement("ipaddress")]
        public string IPAddress { get; set; }

        [XmlElement("porttype")]
        public PortType PortType { get; set; }

        [XmlElement("portvalue")]
        public string PortValue { get; set; }

        [XmlElement("enablelprbytecounting")]
        public bool EnableLPRByteCounting { get; set; }

        [XmlElement("snmpstatusenabled")]
        public bool SNMPStatusEnabled { get; set; }

        [XmlElement("snmpcommunityname")]
        public string SNMPCommunityName { get; set; }

        /// <summary>
        /// An int, so a missing element reads as 0.
        /// </summary>
        [XmlElement("snmpdeviceindex")]
        public int SNMPDeviceIndex { get; set; }

        [XmlElement("isdefault")]
        public bool IsDefault { get; set; }

        [XmlElement("isactive")]
        public bool IsActive { get; set; }

        [XmlElement("devicecertificateref")]
        public string DeviceCertificateRef { get; set; }

        /// <summary>
        /// A free string here, unlike the Status enum that DriverDetails and ProfileDetails use.
        /// </summary>
        [XmlElement("status")]
        public string Status { get; set; }

        [XmlElement("customportname")]
        public string CustomPortName { get; set; }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor.
        /// </summary>
        public RqmDeviceInfo(){}
    }
}
