/*
 * Groups what one remotely managed device needs: the device record with its address, port and SNMP
 * settings, the driver, the print profile and repository server details. The four classes declared
 * here are all [Serializable] and hold only auto-properties. They carry no behavior or validation,
 * so every property keeps its type's default value (null, zero, false or Guid.Empty) until a
 * caller sets it.
 */
using DalvoZa.Common;
using System;

namespace Abacus.Remote.Data
{
    [Serializable]
    public class DevicePackageInfo
    {
        public RqmDeviceInfo DeviceInfo { get; set; }
        public DriverInfo DriverInfo { get; set; }
        public ProfileInfo ProfileInfo { get; set; }
        public RepositoryServerInfo RepositoryServer { get; set; }
        /// <summary>
        /// Two separate cache version strings, one for auto-deploy on and one for off, kept side by
        /// side rather than as a single value.
        /// </summary>
        public string DeviceCacheVersionAutoDeployOn { get; set; }
        public string DeviceCacheVersionAutoDeployOff { get; set; }
    }

    [Serializable]
    public class DriverInfo
    {
        public string ModelName { get; set; }
        public string InfFileName { get; set; }
        public string DriverClassID { get; set; }
        public string DriverVersion { get; set; }
        public DriverArchitecture DriverArchitecture { get; set; }
        public Guid DriverId { get; set; }
        public DriverType DriverType { get; set; }
        public string DriverReference { get; set; }
        public DriverClass DriverClass { get; set; }
        public string DriverCheckSum { get; set; }
        /// <summary>
        /// This Status uses the imported Status type, while RqmDeviceInfo.Status is a plain string,
        /// so the two cannot be compared directly.
        /// </summary>
        public Status Status { get; set; }
    }

    [Serializable]
    public class RqmDeviceInfo
    {
        public Guid DeviceID { get; set; }

        public string Name { get; set; }

        public Guid EquipmentID { get; set; }

        /// <summary>
        /// Nullable, unlike the other Guid identifiers here, so a device can have no zone; check
        /// HasValue before using it.
        /// </summary>
        public Guid? ZoneID { get; set; }

        public string IPAddress { get; set; }

        public PortType PortType { get; set; }

        public string PortValue { get; set; }

        public bool EnableLPRByteCounting { get; set; }

        public bool SNMPStatusEnabled { get; set; }

        public string SNMPCommunityName { get; set; }

        public int SNMPDeviceIndex { get; set; }

        public bool IsDefault { get; set; }

        public bool IsActive { get; set; }

        public string DeviceCertificateRef { get; set; }

        public string Status { get; set; }

        public string CustomPortName { get; set; }
    }

    [Serializable]
    public class ProfileInfo
    {
        public string Title { get; set; }
        public string ColorInfo { get; set; }
        public string PageInfo { get; set; }
        public string DuplexInfo { get; set; }
        public string ResolutionInfo { get; set; }
        /// <summary>
        /// ProfileInfo holds both its own DriverProfileId and a separate driver Guid;
        /// ProfileConfiguration carries its driver id as a string instead.
        /// </summary>
        public Guid DriverProfileId { get; set; }
        public Guid DriverId { get; set; }
        public string Comments { get; set; }
        public string ProfileReference { get; set; }
        public string Orientation { get; set; }
        public Status Status { get; set; }
    }
}
