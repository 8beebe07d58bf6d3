using Abacus.Remote.Data;
using DalvoZa.Common;
using DalvoZa.LogManagement;
using System;
using System.Collections.Generic;
using System.IO;

namespace Abacus.RemoteAgent.Helper
{
    /// <summary>
    /// The devices the server assigned to the logged-on user and the cache versions they came with:
    /// {user}_DeviceCacheInfo.config (a DeviceCacheConfig) under the common PopupData folder, the
    /// file the popup host reads too.
    /// </summary>
    public class DeviceCacheConfigHelper
    {
        private static readonly object _lock = new object();

        public string ConfigPath
        {
            get { return Path.Combine(new CommonHelper().GetCommonAppDataPath(), string.Format("{0}_DeviceCacheInfo.config", WinUtility.GetCurrentLogedOnUser())); }
        }

        /// <summary>
        /// Null when there is no file yet or it cannot be read.
        /// </summary>
        public DeviceCacheConfig GetDeviceCacheConfig()
        {
            try
            {
                string path = ConfigPath;
                if (File.Exists(path))
                    return File.ReadAllText(path).FromXMLToObject<DeviceCacheConfig>();
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "DeviceCacheConfigHelper.GetDeviceCacheConfig : unable to read the device cache.");
            }
            return null;
        }

        /// <summary>
        /// Replaces the whole cache with the server's versions and this device list.
        /// </summary>
        public void UpdateDeviceData(string cacheVersion, string syncVersion, string serverSignature, List<DeviceCacheInfo> devices)
        {
            lock (_lock)
            {
                DeviceCacheConfig config = new DeviceCacheConfig
                {
                    RQMCacheVersion = cacheVersion,
                    RQMDeviceSyncVersion = syncVersion,
                    ServerSignature = serverSignature,
                    RQMLastSyncTime = DateTime.Now,
                    Devices = devices ?? new List<DeviceCacheInfo>()
                };
                Save(config);
            }
        }

        /// <summary>
        /// Adds the devices to the cache, replacing those of the same name; the versions stay.
        /// </summary>
        public void AddDeviceData(List<DeviceCacheInfo> devices)
        {
            lock (_lock)
            {
                DeviceCacheConfig config = GetDeviceCacheConfig() ?? new DeviceCacheConfig();
                if (config.Devices == null)
                    config.Devices = new List<DeviceCacheInfo>();
                foreach (DeviceCacheInfo device in devices)
                {
                    config.Devices.RemoveAll(p => p.DeviceName == device.DeviceName);
                    config.Devices.Add(device);
                }
                Save(config);
            }
        }

        public DeviceCacheInfo GetDeviceData(string deviceName)
        {
            DeviceCacheConfig config = GetDeviceCacheConfig();
            return config == null || config.Devices == null ? null : config.Devices.Find(p => p.DeviceName == deviceName);
        }

        private void Save(DeviceCacheConfig config)
        {
            File.WriteAllText(ConfigPath, config.ToXml());
        }
    }
}
