/*
 * Tracks installation on a remote device: server address, application version, a
 * DeviceInstallationStatus with its message and logs, and install and update UTC times. It also
 * holds a ConfigurationProperties block of card reader and installation type numbers plus service
 * switches. The constructor creates ConfigProperties, so the property is not null right after
 * construction.
 */
using System;
using DalvoZa.Common;
namespace DalvoZa.Business.Entity.WM
{
    public class RemoteDeviceInstallationEntity
    {
        public Guid EquipmentID
        {
            get;
            set;
        }

        public string ServerIPAddress
        {
            get;
            set;
        }

        public string AppVersion
        {
            get;
            set;
        }

        public DeviceInstallationStatus InstallationStatus
        {
            get;
            set;
        }

        public string InstallationMessage
        {
            get;
            set;
        }

        public string InstallationLogs
        {
            get;
            set;
        }

        public DateTime InstallDateUtc
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so it stays null until a value is assigned, while InstallDateUtc reads
        /// DateTime.MinValue when unset.
        /// </summary>
        public Nullable<DateTime> InstallUpdateDateUtc
        {
            get;
            set;
        }

        public ConfigurationProperties ConfigProperties
        {
            get;
            set;
        }

        public RemoteDeviceInstallationEntity() 
        {
            ConfigProperties = new ConfigurationProperties();
        }
    }

    public class ConfigurationProperties
    {
        /// <summary>
        /// CardReaderType and InstallationType are plain ints with no range check; the bool
        /// switches below all start false.
        /// </summary>
        public int CardReaderType { get; set; }
        public int InstallationType { get; set; }
        public bool UseAuthenticationApp { get; set; }
        public bool UseAbacusApp { get; set; }
        public bool UseOtherService1 { get; set; }
        public bool UseOtherService2 { get; set; }
    }
}
