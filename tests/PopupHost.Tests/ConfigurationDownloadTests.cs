using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http.Headers;
using System.Xml.Linq;
using Abacus.Cache.Entity;
using Abacus.ServiceApi.Helpers.Popup;
using DalvoZa.Business.Entity.AB;
using DalvoZa.Popup.Data;
using DalvoZa.Popup.Host.Runtime;
using DalvoZa.Popup.Host.Runtime.DataCache;
using Xunit;
using CacheUpdateStatus = DalvoZa.Popup.Host.Runtime.CacheUpdateStatus;

namespace PopupHost.Tests
{
    [Collection("host")]
    public class ConfigurationDownloadTests
    {
        private readonly HostFixture _host;

        public ConfigurationDownloadTests(HostFixture host)
        {
            _host = host;
        }

        [Fact]
        public void MultipartReplyIsReadIntoConfigurationCacheReplyAndData()
        {
            GetPopupConfigurationFilter filter = new GetPopupConfigurationFilter
            {
                UserName = "tester",
                PopupRuntimeConfigRequest = new PopupRuntimeConfigRequest { Version = "6" }
            };

            GetPopupConfigurationExResponse response;
            HttpResponseHeaders headers;
            HttpStatusCode status = WebApiComminicator.GetPopupConfiguration(filter, out response, out headers);

            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal("7", response.RuntimeConfiguration.Version);
            Assert.Equal(600, response.RuntimeConfiguration.UpdateConfig.Interval);
            Assert.True(response.CacheResponse.UpdateAvilable);
            Assert.True(response.CacheResponse.UseMsgPackForDeserialize);
            Assert.Equal(_host.CacheData, response.CacheResponse.ResponseData);
            Assert.Equal("ShowEUN", response.AdditionalSettings[0].KeyName);
            Assert.Equal(new Guid("5b0f6c1e-2a47-4d7e-9a3c-1f2e3d4c5b6a"), Assert.Single(response.UserNotifications).NotificationID);

            // The cache data unzips into the MsgPack cache, which is kept on disk and read back.
            DataCacheDownloader downloader = new DataCacheDownloader("127.0.0.1", Program.Instance.CurrentMellaTiaSettings.UserTempPath);
            PopupCache cache;
            string error;
            Assert.Equal(CacheUpdateStatus.Success, downloader.ParseDownloadDataCacheResponse(response.CacheResponse, headers, out cache, out error));
            Assert.Equal("Sales", cache.Departments.GetValue(_host.DepartmentId).Name);
            Assert.True(Program.Instance.CurrentMellaTiaSettings.CacheUseMsgPackForDeserialize);
            Assert.True(downloader.LoadCacheFromFile(out cache));
            Assert.Equal("Sales", cache.Departments.GetValue(_host.DepartmentId).Name);

            // The same version again: no new configuration and no cache.
            filter.PopupRuntimeConfigRequest.Version = "7";
            WebApiComminicator.GetPopupConfiguration(filter, out response, out headers);
            Assert.Equal("NOUPDATE", response.RuntimeConfiguration.Version);
            Assert.False(response.CacheResponse.UpdateAvilable);
            Assert.Null(response.CacheResponse.ResponseData);
            Assert.Equal(CacheUpdateStatus.NoUpdate, downloader.ParseDownloadDataCacheResponse(response.CacheResponse, headers, out cache, out error));
        }

        [Fact]
        public void ConfigWatcherAppliesTheDownloadAndAsksWithItsVersionNextTime()
        {
            Program host = Program.Instance;
            int sent = _host.Server.PopupEx.ConfigurationRequests.Count;
            // Empty on a fresh host; another test of the collection may have applied version 7 first.
            string versionBefore = host.CurrentConfig != null ? host.CurrentConfig.Version : "";

            host.ConfigWatcher.DownloadPopupConfiguration(ActionAreaFlag.FirstTimeStart);

            Assert.Equal("7", host.CurrentConfig.Version);
            Assert.True(host.DCM.IsCacheLoded);
            Assert.Equal("Sales", host.DCM.Cache.Departments.GetValue(_host.DepartmentId).Name);
            Assert.True(host.DCM.IsServerSettingsLocked());
            string configFile = Path.Combine(host.CurrentMellaTiaSettings.UserAppDataPath, host.ConfigWatcher.GetConfigFileName());
            Assert.Contains("version=\"7\"", File.ReadAllText(configFile));
            // The notification arrived: three snoozes, one taken.
            Guid notification = new Guid("5b0f6c1e-2a47-4d7e-9a3c-1f2e3d4c5b6a");
            Assert.Equal(3, host.GetUserNotificationAvilabeSnoozeCount(notification));
            host.ProcessNotificationActionClick("snooze", notification);
            Assert.Equal(2, host.GetUserNotificationAvilabeSnoozeCount(notification));

            host.ConfigWatcher.DownloadPopupConfiguration(ActionAreaFlag.ManualRefresh);

            XElement[] requests = _host.Server.PopupEx.ConfigurationRequests.Skip(sent).ToArray();
            Assert.Equal(2, requests.Length);
            Assert.Equal(versionBefore, (string)requests[0].Element("PopupRuntimeConfigRequest").Attribute("version") ?? "");
            Assert.Equal("7", (string)requests[1].Element("PopupRuntimeConfigRequest").Attribute("version"));
            Assert.Equal("7", host.CurrentConfig.Version);
        }

        [Fact]
        public void ZippedXmlCacheIsReadToo()
        {
            PopupCache sent = new PopupCache { BatchSettings = new BatchSettings { MaxCount = 5 } };
            byte[] xml = System.Text.Encoding.UTF8.GetBytes(DalvoZa.Common.Extensions.ToXml(sent));
            GetPopupCacheResponse reply = new GetPopupCacheResponse
            {
                HttpStatusCode = HttpStatusCode.OK, UpdateAvilable = true, Version = "8", CompressedVersion = true,
                ResponseData = HostFixture.Zip(xml)
            };

            PopupCache cache;
            string error;
            Assert.Equal(CacheUpdateStatus.Success, new DataCacheDownloader("127.0.0.1", Program.Instance.CurrentMellaTiaSettings.UserTempPath)
                .ParseDownloadDataCacheResponse(reply, null, out cache, out error));
            Assert.Equal(5, cache.BatchSettings.MaxCount);
        }
    }
}
