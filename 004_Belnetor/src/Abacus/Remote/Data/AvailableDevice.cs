/*
 * Describes one device a client can use, grouping its device, driver and profile records with
 * cache and sync version strings and flags for auto-deploy and client-page display.
 */
using System;

namespace Abacus.Remote.Data
{
    [Serializable]
    public class AvailableDevice
    {
        public AvailableDevice(){}
        public string DeviceCacheVersion { get; set; }
        public string DeviceSyncVersion { get; set; }
        public bool AutoDeploy { get; set; }
        public bool ShowInClientPage { get; set; }
        public RqmDeviceInfo DeviceInfo { get; set; }
        public DriverInfo DriverInfo { get; set; }
        public ProfileInfo ProfileInfo { get; set; }
    }
}
