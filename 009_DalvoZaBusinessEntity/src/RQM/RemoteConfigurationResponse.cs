using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using DalvoZa.Business.Entity.DM;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.RQM
{
    /// <summary>
    /// XmlType names the type; because there is no XmlRoot, the root element name comes from the
    /// serializer call or from the class name.
    /// </summary>
    [Serializable]
    [XmlType("getremoteconfigurationresponse")]
    public class RemoteConfigurationResponse
    {
        /// <summary>
        /// Server info
        /// </summary>
        [XmlElement("serverinfo")]
        public ServerInfo ServerInfo { get; set; }

        /// <summary>
        /// User Info
        /// </summary>
        [XmlElement("userinfo")]
        public UserInfo UserInfo { get; set; }

        /// <summary>
        /// Workstation Info
        /// </summary>
        [XmlElement("workstationinfo")]
        public WorkStationInfo WorkStationInfo { get; set; }

        /// <summary>
        /// New RQ Cache Available
        /// </summary>
        [XmlElement("newrqcacheavailable")]
        public bool NewRqCacheAvailable { get; set; }

        /// <summary>
        /// New RQ cache version - Version of new RQ cache available
        /// </summary>
        [XmlElement("newrqcacheversion")]
        public string NewRqCacheVersion { get; set; }
        /// <summary>
        /// Device details
        /// </summary>
        [XmlElement("availabledevices")]
        public List<AvailableDevice> AvailableDevices { get; set; }
    }

    [Serializable]
    [XmlType("serverinfo")]
    public class ServerInfo
    {
        /// <summary>
        /// Server address
        /// </summary>
        [XmlElement("serveraddress")]
        public string ServerAddress { get; set; }

        /// <summary>
        /// Server port
        /// </summary>
        [XmlElement("serverport")]
        public int ServerPort { get; set; }

        /// <summary>
        /// Tells the client whether to connect to ServerAddress and ServerPort over SSL.
        /// </summary>
        [XmlElement("serverusessl")]
        public bool ServerUseSSL { get; set; }
    }

    [Serializable]
    [XmlType("userinfo")]
    public class UserInfo
    {
        /// <summary>
        /// User ID
        /// </summary>
        [XmlElement("userid")]
        public Guid UserID { get; set; }

        /// <summary>
        /// User Name
        /// </summary>
        [XmlElement("username")]
        public string UserName { get; set; }

        /// <summary>
        /// First Name
        /// </summary>
        [XmlElement("firstname")]
        public string FirstName { get; set; }

        /// <summary>
        /// Last Name
        /// </summary>
        [XmlElement("lastname")]
        public string LastName { get; set; }

        [XmlElement("email")]
        public string Email { get; set; }
    }

    [Serializable]
    [XmlType("workstationinfo")]
    public class WorkStationInfo
    {
        /// <summary>
        /// WorkstationID 
        /// </summary>
        [XmlElement("workstationid")]
        public Guid WorkStationID { get; set; }

        /// <summary>
        /// Machine name
        /// </summary>
        [XmlElement("machinename")]
        public string MachineName { get; set; }

        /// <summary>
        /// IP Address
        /// </summary>
        [XmlElement("ipaddress")]
        public string IPAddress { get; set; }

        /// <summary>
        /// OS
        /// </summary>
        [XmlElement("osinfo")]
        public string OsInfo { get; set; }
    }

    /// <summary>
    /// Unlike RemoteDeviceEntity, PortType and Status are strings here and EquipmentID is not
    /// nullable, so values must be converted when mapping between them.
    /// </summary>
    [Serializable]
    [XmlType("deviceinfo")]
    public class ConfigDeviceInfo
    {
        /// <summary>
        /// Device ID
        /// </summary>
        [XmlElement("deviceid")]
        public Guid DeviceID { get; set; }

        /// <summary>
        /// Device Name
        /// </summary>
        [XmlElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// Equipment ID
        /// </summary>
        [XmlElement("equipmentid")]
        public Guid EquipmentID { get; set; }

        /// <summary>
        /// Zone ID
        /// </summary>
        [XmlElement("zoneid")]
        public Guid? ZoneID { get; set; }

        /// <summary>
        /// IP Address
        /// </summary>
        [XmlElement("ipaddress")]
        public string IPAddress { get; set; }

        /// <summary>
        /// Port Type
        /// </summary>
        [XmlElement("porttype")]
        public string PortType { get; set; }

        /// <summary>
        /// Port Value
        /// </summary>
        [XmlElement("portvalue")]
        public string PortValue { get; set; }

        /// <summary>
        /// Is this device default?
        /// </summary>
        [XmlElement("isdefault")]
        public bool IsDefault { get; set; }

        /// <summary>
        /// Is this device active?
        /// </summary>
        [XmlElement("isactive")]
        public bool IsActive { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        [XmlElement("status")]
        public string Status { get; set; }

        /// <summary>
        /// Does the users want PCR to monitor for job traffic on the device
        /// TCPMonitorEnabled is being renamed to EnableLPRByteCounting
        /// There is same PCR.device column available, but it will not be mapped here
        /// Read from PCR.detail_device. Apply here.
        /// </summary>
        [XmlElement("enablelprbytecounting")]
        public bool EnableLPRByteCounting { get; set; }

        /// <summary>
        /// Serialised names are lowercase; renaming them breaks existing clients.
        /// </summary>
        [XmlElement("snmpstatusenabled")]
        public bool SNMPStatusEnabled { get; set; }

        [XmlElement("snmpcommunityname")]
        public string SNMPCommunityName { get; set; }

        [XmlElement("snmpdeviceindex")]
        public int SNMPDeviceIndex { get; set; }

    }

    /// <summary>
    /// A zone or map object in a tree; ParentZoneId is null at the root.
    /// </summary>
    [Serializable]
    [XmlType("zoneinfo")]
    public class ZoneInfo
    {
        [XmlElement("objectid")]
        public Guid ObjectID { get; set; }

        [XmlElement("parentzoneid")]
        public Guid? ParentZoneId { get; set; }

        [XmlElement("name")]
        public string Name { get; set; }

        [XmlElement("objecttype")]
        public MapObjectType ObjectType { get; set; }

        [XmlElement("mapimageid")]
        public Guid? MapImageID { get; set; }

        /// <summary>
        /// Coordinates are whole numbers used when placing the object on its map image.
        /// </summary>
        [XmlElement("coordinatesx")]
        public int CoordinatesX { get; set; }

        [XmlElement("coordinatesy")]
        public int CoordinatesY { get; set; }

        [XmlElement("mapimagetype")]
        public MapImageType MapImageType { get; set; }

        [XmlElement("isactive")]
        public bool IsActive { get; set; }

        /// <summary>
        /// Status is a string, not the Status enum used by the entities.
        /// </summary>
        [XmlElement("status")]
        public string Status { get; set; }

        [XmlElement("createdateutc")]
        public DateTime? CreateDateUtc { get; set; }

        [XmlElement("lastmodifiedutc")]
        public DateTime? LastModifiedUtc { get; set; }
    }

    /// <summary>
    /// Driver information returned to clients; the enum fields serialise as their member names.
    /// </summary>
    [Serializable]
    [XmlType("getdriverdetailsresponse")]
    public class DriverDetailsResponse
    {
        /// <summary>
        /// Name of the driver
        /// </summary>
        [XmlElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// Model of the driver
        /// </summary>
        [XmlElement("modelname")]
        public string ModelName { get; set; }

        /// <summary>
        /// Name of the INF file
        /// </summary>
        [XmlElement("inffilename")]
        public string InfFileName { get; set; }

        /// <summary>
        /// INF class ID
        /// </summary>
        [XmlElement("driverclassid")]
        public string DriverClassID { get; set; }

        /// <summary>
        /// Driver version
        /// </summary>
        [XmlElement("driverversion")]
        public string DriverVersion { get; set; }

        /// <summary>
        /// Parent driver architecture
        /// </summary>
        [XmlElement("driverarchitecture")]
        public DriverArchitecture DriverArchitecture { get; set; }

        /// <summary>
        /// Driver Id
        /// </summary>
        [XmlElement("driverid")]
        public Guid DriverId { get; set; }

        /// <summary>
        /// Driver Type
        /// </summary>
        [XmlElement("drivertype")]
        public DriverType DriverType { get; set; }

        /// <summary>
        /// Driver Reference
        /// </summary>
        [XmlElement("driverreference")]
        public string DriverReference { get; set; }

        /// <summary>
        /// Driver Class
        /// </summary>
        [XmlElement("driverclass")]
        public DriverClass DriverClass { get; set; }

        /// <summary>
        /// Driver status.
        /// </summary>
        [XmlElement("status")]
        public Status Status { get; set; }
    }
}
