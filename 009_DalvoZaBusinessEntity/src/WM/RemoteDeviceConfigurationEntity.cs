/*
 * Describes a remote device by equipment ID: its IP address, model, serial number, billing name,
 * and manufacturer name and ID, plus installation details. InstallationInfo starts null, because
 * the constructor does not create it.
 */
using System;

namespace DalvoZa.Business.Entity.WM
{
    public class RemoteDeviceConfigurationEntity
    {
        public Guid EquipmentID
        {
            get;
            set;
        }

        public string DeviceIPAddress
        {
            get;
            set;
        }

        public string Model
        {
            get;
            set;
        }

        public string SerialNo
        {
            get;
            set;
        }

        public string BillingName
        {
            get;
            set;
        }

        public string Manufacturer
        {
            get;
            set;
        }

        public int ManufacturerID
        {
            get;
            set;
        }

        /// <summary>
        /// Callers must check this for null or assign it before reading its members.
        /// </summary>
        public RemoteDeviceInstallationEntity InstallationInfo
        {
            get;
            set;
        }

        public RemoteDeviceConfigurationEntity() { }
    }
}
