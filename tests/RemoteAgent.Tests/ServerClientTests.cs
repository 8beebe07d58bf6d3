using Abacus.Remote.Data;
using Abacus.RemoteAgent;
using Abacus.RemoteAgent.Helper;
using AbacusServer;
using DalvoZa.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Tests.Shared;
using Xunit;

namespace RemoteAgent.Tests
{
    /// <summary>
    /// The agent's calls of the Abacus web services (ApiCommunicator over MSCallHandler) against the
    /// stand-in server, started here on a free 127.0.0.1 port.
    /// </summary>
    public class ServerClientTests : IDisposable
    {
        private static readonly string ServerData = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AbacusServerData");
        private readonly StandInServer _server;
        private readonly ApiCommunicator _api;
        private readonly string _work = Path.Combine(Path.GetTempPath(), "rat-" + Guid.NewGuid().ToString("N"));

        public ServerClientTests()
        {
            int port = Loopback.FreePort();
            _server = new StandInServer(port, ServerData);
            _server.Start();
            _api = new ApiCommunicator(new ServerInfo { ServerAddress = "127.0.0.1", Port = port, UseSSL = false });
            Directory.CreateDirectory(_work);
        }

        public void Dispose()
        {
            _server.Dispose();
            Directory.Delete(_work, true);
        }

        [Fact]
        public void RegistersAndUnregistersQueues()
        {
            RemotePrintService service = RemotePrintService.Of(_server);

            Assert.True(_api.RegisterRemoteDevices(new List<string> { " Demo Office Printer ", "Demo Floor Printer" }));
            Assert.Equal(new[] { "Demo Floor Printer", "Demo Office Printer" }, service.RegisteredQueues[WinUtility.GetHostName()].OrderBy(q => q));

            Assert.True(_api.UnRegisterRemoteDevices(new List<string> { "Demo Office Printer" }));
            Assert.Equal(new[] { "Demo Floor Printer" }, service.RegisteredQueues[WinUtility.GetHostName()]);
        }

        [Fact]
        public void ReadsTheRemoteConfiguration()
        {
            RemoteConfiguration config = _api.GetRemoteConfiguration(true);

            Assert.True(config.NewRqCacheAvailable);
            Assert.Equal("1001", config.NewRqCacheVersion);
            Assert.Equal(RepositoryServerTypes.WebApi, config.RepositoryServer.Type);
            Assert.Equal(_server.BaseAddress + "repository", config.RepositoryServer.Path);
            AvailableDevice office = config.AvailableDevices.Single(d => d.DeviceInfo.Name == "Demo Office Printer");
            Assert.True(office.AutoDeploy);
            Assert.Equal(PortType.TCP, office.DeviceInfo.PortType);
            Assert.Equal(DriverArchitecture.X64, office.DriverInfo.DriverArchitecture);
            Assert.Equal("demo-driver", office.DriverInfo.DriverReference);
            Assert.Equal("Demo default", office.ProfileInfo.Title);
            AvailableDevice floor = config.AvailableDevices.Single(d => d.DeviceInfo.Name == "Demo Floor Printer");
            Assert.False(floor.AutoDeploy);
            Assert.Equal(PortType.LPR, floor.DeviceInfo.PortType);
            Assert.Null(floor.ProfileInfo);
            Assert.Equal(2, _api.GetZoneDetails().Count);
        }

        [Fact]
        public void PackageDetails_MatchTheRepositoryFile_AndAnUnknownPackageIsNull()
        {
            DevicePackageInfo package = _api.GetDevicePackageDetails(new Guid("5e4d3c2b-1a09-4876-9543-210fedcb0001"), "user1");

            Assert.Equal("Demo Office Printer", package.DeviceInfo.Name);
            string driverFile = Path.Combine(ServerData, "repository", package.DriverInfo.DriverReference);
            Assert.Equal(package.DriverInfo.DriverCheckSum, Md5(File.ReadAllBytes(driverFile)));
            Assert.Equal(new Guid("6f1c7c52-3f0e-4a8b-9d21-5b7e0c4a9e10"), package.ProfileInfo.DriverProfileId);
            Assert.Null(_api.GetDevicePackageDetails(Guid.NewGuid(), "user1"));
        }

        [Fact]
        public void ImportedDriverAndDevice_ReachTheConfiguration()
        {
            string driverFile = Path.Combine(_work, "driver.dat");
            File.WriteAllBytes(driverFile, new byte[] { 1, 2, 3, 4, 5 });
            DriverConfiguration driver = new DriverConfiguration
            {
                ModelName = "Imported Model", InfFileName = "imported.inf", Version = "2.0.0.0",
                DriverArchitecture = DriverArchitecture.X64, DriverClass = DriverClass.V4, DriverReference = "ref-1"
            };
            string errMessage;
            Guid driverId;

            Assert.True(_api.UploadDriver("ref-1", driverFile, driver, RqmServiceCallingMode.PCR_Console, out errMessage, out driverId), errMessage);
            DriverConfiguration stored = _api.GetDriverConfiguration(driverId);
            Assert.Equal("Imported Model", stored.ModelName);
            Assert.Equal(DriverClass.V4, stored.DriverClass);
            Assert.Equal(Md5(new byte[] { 1, 2, 3, 4, 5 }), stored.DriverCheckSum);

            Guid deviceId;
            Assert.True(_api.AddRemoteDevice(new Abacus.RemoteAgent.DTO.AddRemoteDeviceRequest
            {
                Name = "Imported Printer", IPAddress = "127.0.0.9", PortType = PortType.USB, DriverId = driverId,
                ZoneId = new Guid("0d7c1a52-6a0b-4c55-9a43-1f2b7e9c0001")
            }, out deviceId, out errMessage), errMessage);
            RemoteConfiguration config = _api.GetRemoteConfiguration(true);
            Assert.Equal("1001.1", config.NewRqCacheVersion);
            AvailableDevice imported = config.AvailableDevices.Single(d => d.DeviceInfo.Name == "Imported Printer");
            Assert.Equal(deviceId, imported.DeviceInfo.DeviceID);
            Assert.Equal(PortType.USB, imported.DeviceInfo.PortType);

            Assert.False(_api.AddRemoteDevice(new Abacus.RemoteAgent.DTO.AddRemoteDeviceRequest { Name = "No driver", DriverId = Guid.NewGuid() }, out deviceId, out errMessage));
        }

        [Fact]
        public void NotifiesTheManager_AndHandsOnTheOneDriveCode()
        {
            Assert.True(_api.NotifyManager("openadtree", "ref-9", "<activedirectoryobjectdto/>"));
            Assert.Contains("openadtree|ref-9|<activedirectoryobjectdto/>", RemotePrintService.Of(_server).Notifications);

            MSCallHandler handler = new MSCallHandler(new ServerInfo { ServerAddress = "127.0.0.1", Port = new Uri(_server.BaseAddress).Port });
            Assert.True(handler.ProcessOneDriveAuthCode("state-1", "code-1", "abacusremoteop://onedriveauth"));
            Assert.Equal("code-1", RemotePrintService.Of(_server).OneDriveCodes["state-1"]);
            Assert.False(handler.ProcessOneDriveAuthCode("state-2", "", "abacusremoteop://onedriveauth"));
        }

        private static string Md5(byte[] data)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
                return string.Concat(md5.ComputeHash(data).Select(b => b.ToString("x2")));
        }
    }
}
