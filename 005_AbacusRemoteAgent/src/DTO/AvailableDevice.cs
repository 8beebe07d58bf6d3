/*
 * Describes one device offered to the agent, together with nested driver, profile and zone data,
 * in the XML shape read into RemoteConfigurationResponse.AvailableDevices. The file also holds
 * ZoneInfo, the element type of the zone list.
 */
using DalvoZa.Common;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Abacus.RemoteAgent.DTO
{
    [Serializable]
    [XmlType("availabledevices")]
    public class AvailableDevice
    {
        [XmlElement("devicecacheversion")]
        public string DeviceCacheVersion { get; set; }

        [XmlElement("devicesyncversion")]
        public string DeviceSyncVersion { get; set; }

        [XmlElement("deviceid")]
        public Guid DeviceId { get; set; }

        [XmlElement("name")]
        public string Name { get; set; }

        [XmlElement("devicetype")]
        public string DeviceType { get; set; }

        [XmlElement("formattype")]
        public FormatType FormatType { get; set; }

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

        [XmlElement("snmpdeviceindex")]
        public int SNMPDeviceIndex { get; set; }

        [XmlElement("devicecertificateref")]
        public string DeviceCertificateRef { get; set; }

        [XmlElement("isdefault")]
        public bool IsDefault { get; set; }

        [XmlElement("isactive")]
        public bool IsActive { get; set; }

        [XmlElement("installstatus")]
        public InstallationStatus InstallStatus { get; set; }

        [XmlElement("devicepackageid")]
        public Guid DevicePackageId { get; set; }

        [XmlElement("autodeploy")]
        public int AutoDeploy { get; set; }

        [XmlElement("showinclientpage")]
        public int ShowInClientPage { get; set; }

        /// <summary>
        /// XmlElement on a list makes the serializer write one zoneinfos element per zone, directly
        /// inside the device element with no wrapping list element.
        /// </summary>
        [XmlElement("zoneinfos")]
        public List<ZoneInfo> ZoneInfos { get; set; }

        /// <summary>
        /// DriverInfo and ProfileInfo nest whole DriverDetails and ProfileDetails objects under the
        /// driverinfo and profileinfo element names, which replace those types' own XmlType names
        /// here.
        /// </summary>
        [XmlElement("driverinfo")]
        public DriverDetails DriverInfo { get; set; }

        [XmlElement("profileinfo")]
        public ProfileDetails ProfileInfo { get; set; }
        [XmlElement("customportname")]
        public string CustomPortName { get; set; }

        public AvailableDevice(){}
    }

    /// <summary>
    /// ZoneInfo has no explicit constructor; the implicit public parameterless one is what
    /// XmlSerializer uses, and ParentZoneId is nullable so a zone can be sent without a parent.
    /// </summary>
    [Serializable]
    [XmlType("zoneinfo")]
    public class ZoneInfo
    {
        [XmlElement("zoneid")]
        public Guid ZoneID { get; set; }

        [XmlElement("parentzoneid")]
        public Guid? ParentZoneId { get; set; }

        [XmlElement("name")]
        public string Name { get; set; }

        [XmlElement("mapimageid")]
        public Guid? MapImageID { get; set; }

        [XmlElement("isactive")]
        public bool IsActive { get; set; }

        [XmlElement("status")]
        public string Status { get; set; }

        [XmlElement("createdateutc")]
        public DateTime? CreateDateUtc { get; set; }

        [XmlElement("lastmodifiedutc")]
        public DateTime? LastModifiedUtc { get; set; }


    }
}
