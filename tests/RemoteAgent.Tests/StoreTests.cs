using Abacus.Remote.Data;
using Abacus.RemoteAgent.Helper;
using DalvoZa.Common;
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace RemoteAgent.Tests
{
    /// <summary>
    /// The agent's machine stores under the common PopupData folder (the files are put back as they
    /// were afterwards). They need write access there: on Linux /usr/share, so the tests run as root.
    /// </summary>
    public class StoreTests
    {
        [Fact]
        public void DeviceCache_IsTheFileThePopupHostReads()
        {
            DeviceCacheConfigHelper helper = new DeviceCacheConfigHelper();
            WithFileKept(helper.ConfigPath, () =>
            {
                helper.UpdateDeviceData("c1", "s1", "sig", new List<DeviceCacheInfo>
                {
                    new DeviceCacheInfo { DeviceName = "P1", DriverID = "d1", AutoDeploy = true },
                    new DeviceCacheInfo { DeviceName = "P2", DriverID = "d2" }
                });
                helper.AddDeviceData(new List<DeviceCacheInfo> { new DeviceCacheInfo { DeviceName = "P2", DriverID = "d3", ProfileReference = "pr" } });

                // Read back as 022 reads it: {user}_DeviceCacheInfo.config in the PopupData folder, 004's DeviceCacheConfig.
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "FenteMex", "PopupData",
                    WinUtility.GetCurrentLogedOnUser() + "_DeviceCacheInfo.config");
                DeviceCacheConfig config = File.ReadAllText(path).FromXMLToObject<DeviceCacheConfig>();
                Assert.Equal("c1", config.RQMCacheVersion);
                Assert.Equal("s1", config.RQMDeviceSyncVersion);
                Assert.Equal("sig", config.ServerSignature);
                Assert.True(DateTime.Now - config.RQMLastSyncTime < TimeSpan.FromMinutes(5));
                Assert.Equal(2, config.Devices.Count);
                Assert.True(config.Devices.Find(d => d.DeviceName == "P1").AutoDeploy);
                Assert.Equal("d3", helper.GetDeviceData("P2").DriverID);
                Assert.Equal("pr", helper.GetDeviceData("P2").ProfileReference);
                Assert.Null(helper.GetDeviceData("P3"));
            });
        }

        [Fact]
        public void InstallHistory_ReplacesAnEntryOfTheSameName()
        {
            DeviceInstallHistoryHelper helper = new DeviceInstallHistoryHelper();
            string path = Path.Combine(new CommonHelper().GetCommonAppDataPath(), "DeviceInstallHistory.config");
            WithFileKept(path, () =>
            {
                Assert.Empty(helper.GetAllItems());
                helper.AddItem(new DeviceInstallHistory { PrinterName = "P1", CacheVersion = "1", UserInfo = new[] { "u1" }, AdminUserInfo = new string[0] });
                helper.AddItem(new DeviceInstallHistory { PrinterName = "P2", CacheVersion = "1", UserInfo = new[] { "u1" }, AdminUserInfo = new string[0] });
                helper.AddItem(new DeviceInstallHistory { PrinterName = "P1", CacheVersion = "2", UserInfo = new[] { "u1", "u2" }, AdminUserInfo = new string[0] });

                Assert.Equal(2, helper.GetAllItems().Count);
                Assert.Equal("2", helper.GetItem("P1").CacheVersion);
                Assert.Equal(new[] { "u1", "u2" }, helper.GetItem("P1").UserInfo);
                Assert.Null(helper.GetItem("P3"));
            });
        }

        private static void WithFileKept(string path, Action test)
        {
            byte[] kept = File.Exists(path) ? File.ReadAllBytes(path) : null;
            if (kept != null)
                File.Delete(path);
            try
            {
                test();
            }
            finally
            {
                if (kept != null)
                    File.WriteAllBytes(path, kept);
                else if (File.Exists(path))
                    File.Delete(path);
            }
        }
    }
}
