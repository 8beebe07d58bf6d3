using System;
using System.Collections.Generic;
using DalvoZa.Business.Entity.DM;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.RQM
{
    /// <summary>
    /// POCO object for pcr.remote_devices
    /// </summary>
    [Serializable]
    public class RemoteDeviceEntity : BaseEntity
    {
        /// <summary>
        /// Device ID
        /// </summary>
        public Guid DeviceID { get; set; }

        /// <summary>
        /// Device Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Parent Equipment
        /// </summary>
        public Guid? EquipmentID { get; set; }

        /// <summary>
        /// Parent Zone
        /// </summary>
        public Guid? ZoneID { get; set; }

        /// <summary>
        /// IP Address
        /// </summary>
        public string IPAddress { get; set; }

        /// <summary>
        /// Format Type
        /// </summary>
        public FormatType FormatType { get; set; }

        /// <summary>
        /// Port Type
        /// </summary>
        public PortType PortType { get; set; }

        /// <summary>
        /// Port Value
        /// </summary>
        public string PortValue { get; set; }

        /// <summary>
        /// Is this the equipment's default device
        /// </summary>
        public bool IsDefault { get; set; }

        /// <summary>
        /// Is this device active
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// record status
        /// </summary>
        public Status Status { get; set; }

        /// <summary>
        /// Create Date
        /// </summary>
        public DateTime? CreateDateUtc { get; set; }

        /// <summary>
        /// Modified Date
        /// </summary>
        public DateTime? LastModifiedUtc { get; set; }

        /// <summary>
        /// Does the users want PCR to monitor for job traffic on the device
        /// TCPMonitorEnabled is being renamed to EnableLPRByteCounting
        /// There is same PCR.device column available, but it will not be mapped here
        /// Read from pcr.device detail_device. Apply here.
        /// </summary>
        public bool EnableLPRByteCounting { get; set; }

        /// <summary>
        /// The SNMP settings go with the status polling flag.
        /// </summary>
        public bool SNMPStatusEnabled { get; set; }

        public string SNMPCommunityName { get; set; }

        /// <summary>
        /// The SNMP device index defaults to 0 when it is not set.
        /// </summary>
        public int SNMPDeviceIndex { get; set; }

        // Refrence to Secret manager vessel which stores certificates
        public string DeviceCertificateRef { get; set; }

        /// <summary>
        /// Custom port name, used next to PortType and PortValue.
        /// </summary>
        public string CustomPortName { get; set; }

        /// <summary>
        /// Current Device permission
        /// </summary>
        public PermissionEntity RQMPermission { get; set; }

        /// <summary>
        /// List of all the Device permissions
        /// </summary>
        public List<PermissionDetailsEntity> PermissionDetailList { get; set; }

        public List<RemoteDevicePackageInfoEntity> RemoteDevicePackageList { get; set; }

        /// <summary>
        /// The property name repeats its own element type name, so inside this class the bare name
        /// refers to the property.
        /// </summary>
        public List<ZoneQueueMapEntity> ZoneQueueMapEntity { get; set; }

        public DevicesEntity DevicesEntity { get; set; }
    }
}
