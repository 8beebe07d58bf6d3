using System;
using System.Collections.Generic;
using DalvoZa.Common;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.RQM
{
    /// <summary>
    /// Represents a ProfileDetailsResponse entity object.
    /// </summary>
    [Serializable]
    [XmlType("getprofiledetailsresponse")]
    public class ProfileDetailsResponse
    {
        /// <summary>
        /// Gets or sets the profile name.
        /// </summary>
        /// <value>
        /// The profile name.
        /// </value>
        [XmlElement("title")]
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the Color profile info.
        /// </summary>
        /// <value>
        /// The color profile info.
        /// </value>
        [XmlElement("colorinfo")]
        public string ColorInfo { get; set; }

        /// <summary>
        /// Gets or sets the profile Page info.
        /// </summary>
        /// <value>
        /// The Page profile info.
        /// </value>
        [XmlElement("pageinfo")]
        public string PageInfo { get; set; }

        /// <summary>
        /// Gets or sets the profile Duplex info.
        /// </summary>
        /// <value>
        /// The Duplex profile info.
        /// </value>
        [XmlElement("duplexinfo")]
        public string DuplexInfo { get; set; }

        /// <summary>
        /// Gets or sets the profile resolution info.
        /// </summary>
        /// <value>
        /// The resolution profile info.
        /// </value>
        [XmlElement("resolutioninfo")]
        public string ResolutionInfo { get; set; }

        /// <summary>
        /// Gets or sets the driver profile Id.
        /// </summary>
        /// <value>
        /// The driver profile ID.
        /// </value>
        [XmlElement("driverprofileid")]
        public Guid DriverProfileId { get; set; }

        /// <summary>
        /// Gets or sets the driver Id.
        /// </summary>
        /// <value>
        /// The driver ID.
        /// </value>
        [XmlElement("driverid")]
        public Guid DriverId { get; set; }

        /// <summary>
        /// Gets or sets the profile comments.
        /// </summary>
        /// <value>
        /// The comments.
        /// </value>
        [XmlElement("comments")]
        public string Comments { get; set; }

        /// <summary>
        /// Gets or sets the profile reference.
        /// </summary>
        /// <value>
        /// The profile reference.
        /// </value>
        [XmlElement("profilereference")]
        public string ProfileReference { get; set; }

        /// <summary>
        /// Gets or sets the orientation reference.
        /// </summary>
        /// <value>
        /// The orientation reference.
        /// </value>
        [XmlElement("orientation")]
        public string Orientation { get; set; }

        /// <summary>
        /// Gets or sets the current Status.
        /// </summary>
        /// <value>
        /// The status of a profile.
        /// </value>
        [XmlElement("status")]
        public Status Status { get; set; }

    }//End of ProfileDetailResponse Class

    /// <summary>
    /// Represents an AvailableDevice entity object.
    /// </summary>
    [Serializable]
    [XmlType("availabledevices")]
    public class AvailableDevice
    {
        /// <summary>
        /// Gets or sets the Device cache version.
        /// </summary>
        /// <value>
        /// The device cache version.
        /// </value>
        [XmlElement("devicecacheversion")]
        public string DeviceCacheVersion { get; set; }

        /// <summary>
        /// Gets or sets the Device ID.
        /// </summary>
        /// <value>
        /// The Device ID.
        /// </value>
        [XmlElement("deviceid")]
        public Guid DeviceId { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name of the device.
        /// </value>
        [XmlElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// Specifies the DeviceType
        /// </summary>
        /// <value>
        /// The type of the device.
        /// </value>
        [XmlElement("devicetype")]
        public string DeviceType { get; set; }

        /// <summary>
        /// Specifies the Print Device format type.
        /// </summary>
        /// <value>
        /// The format type of the Print Device.
        /// </value>
        [XmlElement("formattype")]
        public FormatType FormatType { get; set; }

        /// <summary>
        /// Specifies the Print Device's IP Address.
        /// </summary>
        /// <value>
        /// The IP Address of the of the Print Device.
        /// </value>
        [XmlElement("ipaddress")]
        public string IPAddress { get; set; }

        /// <summary>
        /// Specifies the Print Device's port type.
        /// </summary>
        /// <value>
        /// The port type of the Print Device.
        /// </value>
        [XmlElement("porttype")]
        public PortType PortType { get; set; }

        /// <summary>
        /// Gets or sets the Print Device port value.
        /// </summary>
        /// <value>
        /// The port value of the Print Device.
        /// </value>
        [XmlElement("portvalue")]
        public string PortValue { get; set; }

        /// <summary>
        /// Specifies whether LPR byte counting is enabled for the Print Device.
        /// </summary>
        /// <value>
        /// Whether LPR byte counting is enabled.
        /// </value>
        [XmlElement("enablelprbytecounting")]
        public bool EnableLPRByteCounting { get; set; }

        /// <summary>
        /// Specifies the Print Device SNMP status.
        /// </summary>
        /// <value>
        /// Whether the status is enabled.
        /// </value>
        [XmlElement("snmpstatusenabled")]
        public bool SNMPStatusEnabled { get; set; }

        /// <summary>
        /// Specifies the Print Device SNMP community name.
        /// </summary>
        /// <value>
        /// The Print Device SNMP community name.
        /// </value>
        [XmlElement("snmpcommunityname")]
        public string SNMPCommunityName { get; set; }

        /// <summary>
        /// Specifies the Print Device SNMP device index.
        /// </summary>
        /// <value>
        /// The Print Device SNMP device index.
        /// </value>
        [XmlElement("snmpdeviceindex")]
        public int SNMPDeviceIndex { get; set; }

        /// <summary>
        /// Gets or sets the IsDefault of a printer.
        /// </summary>
        /// <value>
        /// The IsDefault of a printer.
        /// </value>
        [XmlElement("isdefault")]
        public bool IsDefault { get; set; }

        /// <summary>
        /// Gets or sets the IsActive of a printer.
        /// </summary>
        /// <value>
        /// The IsActive of a printer.
        /// </value>
        [XmlElement("isactive")]
        public bool IsActive { get; set; }

        /// <summary>
        /// Specifies the DevicePackage ID.
        /// </summary>
        /// <value>
        /// The Device Package ID.
        /// </value>
        [XmlElement("devicepackageid")]
        public Guid DevicePackageId { get; set; }

        /// <summary>
        /// Specifies the install status of the Print Device.
        /// </summary>
        /// <value>
        /// The Print Device install status.
        /// </value>
        [XmlElement("installstatus")]
        public InstallationStatus InstallStatus { get; set; }

        /// <summary>
        /// Specifies the Print Device is auto deployable or not.
        /// </summary>
        /// <value>
        /// The Print Device auto deploy status.
        /// </value>
        [XmlElement("autodeploy")]
        public int AutoDeploy { get; set; }

        /// <summary>
        /// Specifies the Print Device need to show or not in client page.
        /// </summary>
        /// <value>
        /// The show Print Device in client page .
        /// </value>
        [XmlElement("showinclientpage")]
        public int ShowInClientPage { get; set; }

        /// <summary>
        /// Gets or sets the List of ZoneInfo of a printer.
        /// </summary>
        /// <value>
        /// The List of ZoneInfo of a printer.
        /// </value>
        [XmlElement("zoneinfos")]
        public List<ZoneInfo> ZoneInfos { get; set; }

        /// <summary>
        /// Specifies the DriverDetailsResponse object of a DeviceInfo.
        /// </summary>
        /// <value>
        /// The DriverDetailsResponse object of a DeviceInfo.
        /// </value>
        [XmlElement("driverinfo")]
        public DriverDetailsResponse DriverInfo { get; set; }

        /// <summary>
        /// Specifies the ProfileDetailsResponse object of a DeviceInfo.
        /// </summary>
        /// <value>
        /// The ProfileDetailsResponse object of a DeviceInfo.
        /// </value>
        [XmlElement("profileinfo")]
        public ProfileDetailsResponse ProfileInfo { get; set; }

    }//End of AvailableDevice class
}//End of DalvoZa.Business.Entity.RQM Namespace
