using Abacus.Remote.Data;
using AbacusServer;
using DalvoZa.Common;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Tests.Shared;
using Xunit;

namespace RemoteConsole.Tests
{
    /// <summary>
    /// The console's jobs that run here, each started as its caller starts it, the reply read from
    /// the pipe. The tests of this class run one after the other.
    /// </summary>
    public class RemoteConsoleTests : IClassFixture<ConsoleHost>, IDisposable
    {
        private static readonly string ServerData = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AbacusServerData");
        private readonly ConsoleHost _host;
        private readonly string _work = Path.Combine(Path.GetTempPath(), "rct-data-" + Guid.NewGuid().ToString("N"));

        public RemoteConsoleTests(ConsoleHost host)
        {
            _host = host;
            Directory.CreateDirectory(_work);
        }

        public void Dispose()
        {
            ConsoleHost.TryDelete(_work);
        }

        private PipeResult Run(string action, string data)
        {
            ConsoleHost.Reply reply = _host.Run(action, data);
            Assert.True(reply.Result != null, "no reply on the pipe; console log:\n" + reply.Log);
            return reply.Result;
        }

        [Fact]
        public void PackageDriver_ZipsTheFolder()
        {
            string source = Path.Combine(_work, "driver");
            Directory.CreateDirectory(source);
            File.WriteAllText(Path.Combine(source, "demo.inf"), "[Version]");
            File.WriteAllText(Path.Combine(source, "demo.gpd"), "*GPDSpecVersion: \"1.0\"");
            string zip = Path.Combine(_work, "driver.zip");

            PipeResult result = Run("PackageDriver", source + "|" + zip);

            Assert.True(result.Status, result.ErrorMessage);
            using (ZipFile archive = new ZipFile(zip))
            {
                Assert.Equal(new[] { "demo.gpd", "demo.inf" }, archive.Cast<ZipEntry>().Select(e => e.Name).OrderBy(n => n).ToArray());
                Assert.Equal("[Version]", new StreamReader(archive.GetInputStream(archive.GetEntry("demo.inf"))).ReadToEnd());
            }
        }

        [Fact]
        public void ClearDirectory_EmptiesTheFolder()
        {
            string folder = Path.Combine(_work, "TempStore");
            Directory.CreateDirectory(Path.Combine(folder, "x64"));
            File.WriteAllText(Path.Combine(folder, "old.inf"), "old");
            File.WriteAllText(Path.Combine(folder, "x64", "old.dll"), "old");

            PipeResult result = Run("ClearDirectory", folder);

            Assert.True(result.Status, result.ErrorMessage);
            Assert.True(Directory.Exists(folder));
            Assert.Empty(Directory.GetFileSystemEntries(folder));
        }

        [Fact]
        public void DownloadFile_Driver_ChecksumDecides()
        {
            string repositoryFile = Path.Combine(ServerData, "repository", "demo-driver");
            string checkSum;
            using (MD5 md5 = MD5.Create())
                checkSum = BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(repositoryFile))).Replace("-", "").ToLowerInvariant();
            using (StandInServer server = StartServer())
            {
                string good = Path.Combine(_work, "DriverStore", "demo-driver.dat");
                PipeResult result = Run("DownloadFile", DriverRequest(server, checkSum, good).ToXml());
                Assert.True(result.Status, result.ErrorMessage);
                Assert.Equal(File.ReadAllBytes(repositoryFile), File.ReadAllBytes(good));

                string bad = Path.Combine(_work, "DriverStore", "bad.dat");
                result = Run("DownloadFile", DriverRequest(server, new string('0', 32), bad).ToXml());
                Assert.False(result.Status);
                Assert.Equal("Failed to download file.", result.ErrorMessage);
                Assert.Empty(Directory.GetFiles(Path.GetDirectoryName(bad), "bad*"));
            }
        }

        [Theory]
        [InlineData(DownloadType.Profile, "6f1c7c52-3f0e-4a8b-9d21-5b7e0c4a9e10", "profiles")]
        [InlineData(DownloadType.DeviceCertificate, "demo-device.cer", "certificates")]
        public void DownloadFile_ProfileAndCertificate_ComeFromTheServer(DownloadType type, string reference, string folder)
        {
            using (StandInServer server = StartServer())
            {
                string destination = Path.Combine(_work, reference);
                FileDownloadRequest request = new FileDownloadRequest
                {
                    ServerInfo = ServerInfo(server),
                    DownloadType = type,
                    ReferenceID = reference,
                    FilePath = destination,
                };

                PipeResult result = Run("DownloadFile", request.ToXml());

                Assert.True(result.Status, result.ErrorMessage);
                Assert.Equal(File.ReadAllBytes(Path.Combine(ServerData, "repository", folder, reference)), File.ReadAllBytes(destination));
            }
        }

        [Fact]
        public void GetPrinterPortDetails_UnknownPort_Fails()
        {
            PipeResult result = Run("GetPrinterPortDetails", "IP_192.0.2.250_missing");

            Assert.False(result.Status);
            Assert.Equal("Failed to get printer port details.", result.ErrorMessage);
            Assert.True(string.IsNullOrEmpty(result.ResponseData));
        }

        [Fact]
        public void UnknownAction_RepliesFailure()
        {
            PipeResult result = Run("FormatDisk", "C:");

            Assert.False(result.Status);
        }

        private static FileDownloadRequest DriverRequest(StandInServer server, string checkSum, string destination)
        {
            return new FileDownloadRequest
            {
                ServerInfo = ServerInfo(server),
                DownloadType = DownloadType.Driver,
                ReferenceID = "demo-driver",
                FilePath = destination,
                FileCheckSum = checkSum,
                FileDownloadUrl = server.BaseAddress + "repository",
            };
        }

        private static ServerInfo ServerInfo(StandInServer server)
        {
            Uri address = new Uri(server.BaseAddress);
            return new ServerInfo { ServerAddress = address.Host, Port = address.Port, UseSSL = false };
        }

        private static StandInServer StartServer()
        {
            int port = Loopback.FreePort();
            StandInServer server = new StandInServer(port, ServerData);
            server.Start();
            return server;
        }
    }
}
