using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;
using AbacusServer;
using Cyvaro.FrameWork;
using DalvoZa.DataCache;
using Tests.Shared;
using Xunit;

namespace DataCache.Tests
{
    /// <summary>The data-cache monitor thread as 018 starts it: with the application as IApplication and handler.</summary>
    public class DataCacheSyncTests : IClassFixture<StandInFixture>
    {
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(20);
        private readonly StandInFixture _standIn;

        public DataCacheSyncTests(StandInFixture standIn)
        {
            _standIn = standIn;
        }

        private string CacheFile(TestApplication app, string extension)
        {
            return Path.Combine(app.TempPath, "127.0.0.1_" + MPUtility.GetCurrentLoggedOnUserName() + extension);
        }

        [Fact]
        public void FirstSyncDownloadsParsesStoresAndRegisters()
        {
            TestApplication app = new TestApplication(_standIn.Port);
            DataCacheMonitorThread monitor = new DataCacheMonitorThread();
            try
            {
                monitor.Start(app, app);
                Assert.True(app.CacheBuilt.WaitOne(Wait), "no cache was handed on");

                Assert.Equal(DataCacheDownloadStatus.NewCacheDownloaded, app.Completed.Single());
                Assert.Equal("1001", app.Cache.DataCacheVersion);
                IDataCacheEnumerator cache = app.Cache.Enumerator;
                Assert.Equal(new[] { "P100", "P200" }, cache.GetFieldValues(DalvoZa.DataCache.DataCache._DefaultProjectFieldID, 0).Select(p => p.Number).OrderBy(n => n));
                PopupBillingFieldValue project = cache.GetFieldValue(DalvoZa.DataCache.DataCache._DefaultProjectFieldID, "P100");
                Assert.True(cache.GetFieldValue(project, DalvoZa.DataCache.DataCache._DefaultPhaseFieldID, "02").IsDefault);
                Assert.Equal(2, cache.GetBillingCodes().Count);
                Media defaultMedia;
                Assert.Equal(2, cache.GetSupportedMedia(new[] { "D1" }, out defaultMedia).Count);
                Assert.Equal("M1", defaultMedia.MediaID);
                Assert.Equal(eFiledSelectionType.DropList, cache.GetCustomFieldType());
                Assert.True(cache.IsFiledRequired(DalvoZa.DataCache.DataCache._DefaultProjectFieldID));
                Assert.Equal(20, app.Cache.Settings.MaxBatchPrintCount);
                Assert.True(File.Exists(CacheFile(app, ".xml")));
                Assert.True(File.Exists(Path.Combine(app.TempPath, CustomerLogoHandler.customlogfilename)));

                // Registration follows the first download on the same pass.
                string user = MPUtility.GetCurrentLoggedOnUserName();
                Assert.True(SpinWait.SpinUntil(() => _standIn.Server.Isapi.RegisteredClients.Any(c => (string)c.Attribute("user") == user), Wait));
                Assert.Equal("DalvoZa.Popup", (string)_standIn.Server.Isapi.RegisteredClients.First(c => (string)c.Attribute("user") == user).Attribute("appkey"));
                Assert.True(new RegisterClient("127.0.0.1", _standIn.Port, EnumServerConnectionType.ServerGateway, "3.0.0.0", 9090).UnRegister());
                Assert.DoesNotContain(_standIn.Server.Isapi.RegisteredClients, c => (string)c.Attribute("user") == user);
            }
            finally
            {
                monitor.Stop();
            }
        }

        [Fact]
        public void SecondSyncWithTheSameVersionReportsNoUpdate()
        {
            TestApplication app = new TestApplication(_standIn.Port);
            DataCacheMonitorThread monitor = new DataCacheMonitorThread();
            try
            {
                monitor.Start(app, app);
                Assert.True(app.CacheBuilt.WaitOne(Wait));
                app.RequestCompleted.WaitOne(Wait);

                monitor.DownloadDataCacheManual();
                Assert.True(app.RequestCompleted.WaitOne(Wait), "the manual sync did not complete");

                Assert.Equal(DataCacheDownloadStatus.NoUpdateAvailable, app.Completed.Last());
                Assert.False(app.CacheBuilt.WaitOne(0), "an unchanged cache was built again");
            }
            finally
            {
                monitor.Stop();
            }
        }

        [Fact]
        public void CompressedCacheIsUnzippedAndReloadedAtTheNextStart()
        {
            TestApplication app = new TestApplication(_standIn.Port);
            DataCacheMonitorThread monitor = new DataCacheMonitorThread();
            try
            {
                monitor.Start(app, app);
                Assert.True(app.CacheBuilt.WaitOne(Wait));
            }
            finally
            {
                monitor.Stop();
            }
            using (ZipArchive zip = ZipFile.OpenRead(CacheFile(app, ".zip")))
            using (StreamReader entry = new StreamReader(zip.Entries.Single().Open()))
                Assert.Equal(entry.ReadToEnd(), File.ReadAllText(CacheFile(app, ".xml")));

            // A restart against a server that does not answer builds the cache from the stored file.
            TestApplication restarted = new TestApplication(1);
            File.Copy(CacheFile(app, ".xml"), CacheFile(restarted, ".xml"));
            monitor = new DataCacheMonitorThread();
            try
            {
                monitor.Start(restarted, restarted);
                Assert.True(restarted.CacheBuilt.WaitOne(Wait), "the stored cache was not loaded");
                Assert.Equal("1001", restarted.Cache.DataCacheVersion);
                Assert.Empty(restarted.Completed);
            }
            finally
            {
                monitor.Stop();
            }
        }

        [Fact]
        public void ACacheArchiveWithNoFileIsAParseFailureNotTheStoredCache()
        {
            int port = Loopback.FreePort();
            using (StandInServer server = new StandInServer(port, _standIn.DataFolder))
            {
                server.AddRoute(IsapiService.Path, "GetDataCacheEx", (request, response) =>
                {
                    response.Headers["UpdateAvailable"] = "1";
                    response.Headers["DataCompressed"] = "1";
                    StandInServer.Reply(response, 200, "not a zip archive", Encoding.ASCII);
                });
                server.Start();
                TestApplication app = new TestApplication(port);
                File.Copy(Path.Combine(_standIn.DataFolder, "datacache.xml"), CacheFile(app, ".xml"));

                DalvoZa.DataCache.DataCache cache;
                Assert.Equal(DataCacheDownloadStatus.FailedtoParseCache, new DataCacheDownloader(app, null).Download(out cache));
                Assert.Null(cache);
            }
        }

        [Fact]
        public void StopDuringAPassEndsTheThreadAndStartRunsItAgain()
        {
            int requests = 0;
            ManualResetEvent gate = new ManualResetEvent(false);
            ManualResetEvent entered = new ManualResetEvent(false);
            int port = Loopback.FreePort();
            using (StandInServer server = new StandInServer(port, _standIn.DataFolder))
            {
                server.AddRoute(IsapiService.Path, "GetDataCacheEx", (request, response) =>
                {
                    // The first timed refresh, after the download at start, waits for the gate.
                    if (Interlocked.Increment(ref requests) == 2)
                    {
                        entered.Set();
                        gate.WaitOne(Wait);
                    }
                    response.Headers["UpdateAvailable"] = "0";
                    StandInServer.Reply(response, 200, new byte[0]);
                });
                server.Start();
                TestApplication app = new TestApplication(port);
                app.CacheInterval = () => 1;
                DataCacheMonitorThread monitor = new DataCacheMonitorThread();
                try
                {
                    monitor.Start(app, app);
                    Assert.True(entered.WaitOne(Wait), "no timed refresh");

                    // Stopped while a refresh is waiting on the server: no refresh follows it.
                    monitor.Stop();
                    int atStop = requests;
                    gate.Set();
                    Thread.Sleep(3000);
                    Assert.Equal(atStop, requests);

                    monitor.Start(app, app);
                    Assert.True(SpinWait.SpinUntil(() => requests > atStop + 1, Wait), "the restarted thread does not refresh");
                }
                finally
                {
                    monitor.Stop();
                    gate.Set();
                }
            }
        }

        [Fact]
        public void AThreadEndedByAnExceptionCanBeStartedAgain()
        {
            TestApplication app = new TestApplication(_standIn.Port);
            app.CacheInterval = () => { throw new InvalidOperationException("settings unavailable"); };
            DataCacheMonitorThread monitor = new DataCacheMonitorThread();
            try
            {
                monitor.Start(app, app);
                Assert.True(app.CacheBuilt.WaitOne(Wait));
                Assert.True(SpinWait.SpinUntil(() => !monitor.IsRunning, Wait), "the ended thread still counts as running");

                app.CacheInterval = () => 300;
                monitor.Start(app, app);
                Assert.True(app.CacheBuilt.WaitOne(Wait), "the thread did not start again");
            }
            finally
            {
                monitor.Stop();
            }
        }
    }
}
