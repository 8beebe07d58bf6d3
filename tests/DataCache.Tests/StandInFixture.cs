using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using AbacusServer;
using DalvoZa.Common.PopupApplication;
using DalvoZa.Data;
using DalvoZa.DataCache;
using Tests.Shared;
using Cache = DalvoZa.DataCache.DataCache;

namespace DataCache.Tests
{
    /// <summary>The AbacusServer stand-in on a free 127.0.0.1 port, with the shipped data folder.</summary>
    public class StandInFixture : IDisposable
    {
        public StandInFixture()
        {
            Port = Loopback.FreePort();
            DataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AbacusServerData");
            Server = new StandInServer(Port, DataFolder);
            Server.Start();
        }

        public int Port { get; private set; }
        public string DataFolder { get; private set; }
        public StandInServer Server { get; private set; }

        public void Dispose()
        {
            Server.Dispose();
        }
    }

    /// <summary>
    /// The popup application as 014 sees it (018's Program in the product): its settings, the
    /// data-cache callbacks and the activity callbacks, recording what arrives.
    /// </summary>
    public class TestApplication : IApplication, IDataCacheCallbackHandler, IActivityDownloadCallback, IActivityUploaderCallback
    {
        public readonly string TempPath = Path.Combine(Path.GetTempPath(), "datacache-tests-" + Guid.NewGuid().ToString("N"));
        public readonly int Port;
        public string DataCacheVersion;
        public Cache Cache;
        public readonly List<DataCacheDownloadStatus> Completed = new List<DataCacheDownloadStatus>();
        public readonly AutoResetEvent CacheBuilt = new AutoResetEvent(false);
        public readonly AutoResetEvent RequestCompleted = new AutoResetEvent(false);
        public readonly AutoResetEvent ActivitiesDownloaded = new AutoResetEvent(false);
        public readonly AutoResetEvent Uploaded = new AutoResetEvent(false);
        public ActivityDispatchRequest Activities;
        public System.Collections.Hashtable UploadResults;
        public bool UploadStatus;

        public TestApplication(int port)
        {
            Port = port;
            Directory.CreateDirectory(TempPath);
        }

        public int GetServerType() { return (int)EnumServerConnectionType.ServerGateway; }
        public string GetServerAddress() { return "127.0.0.1"; }
        public int GetServerPort() { return Port; }
        public string GetTempPath() { return TempPath; }
        public string GetAppDataPath() { return TempPath; }
        public string GetDataCacheVersion() { return DataCacheVersion; }
        public object GetAPL() { return null; }
        public string GetVersion() { return "3.0.0.0"; }
        public int GetClientPort() { return 9090; }
        public string GetInstallPath() { return TempPath; }
        public string GetPluginDownloadPath() { return Path.Combine(TempPath, "Plugins"); }
        public string GetBPHelperVersion() { return string.Empty; }
        public string GetAPLRefKey() { return string.Empty; }
        public string GetPreferenceRefKey() { return string.Empty; }
        public Func<int> CacheInterval = () => 300;
        public int GetCacheInterval() { return CacheInterval(); }
        public object GetActivityCallbackNotifier() { return this; }
        public bool ShowBalloonTip(EnumPopupUserMessage MessageType, string Title, string Message) { return false; }
        public bool OnError(string ModuleName, Exception eErrorInfo) { return false; }

        public void OnCacheRequestExecuted(string ServerName, bool bIsUpdateAvalible, string CacheVersion, string APLRefKey, string strUserDeptKey) { }

        public void OnNewDataCacheBuild(ref Cache dcNew)
        {
            // Taking the cache keeps the monitor thread from disposing it.
            Cache = dcNew;
            DataCacheVersion = dcNew.DataCacheVersion;
            dcNew = null;
            CacheBuilt.Set();
        }

        public void OnDataCacheRequestCompleted(DataCacheDownloadStatus Status, bool isManualUpdate)
        {
            lock (Completed)
                Completed.Add(Status);
            RequestCompleted.Set();
        }

        public void OnDownloadManualPreferences(PreferencesStatusFlags flags, UserPreferences preference, DataCacheDownloadStatus Status, bool bIsManual) { }

        public void OnDownloadedActivity(DataCacheDownloadStatus status, ActivityDispatchRequest request, bool bIsManualRequest)
        {
            Activities = request;
            ActivitiesDownloaded.Set();
        }

        public void OnError(string Error, int ErrorMessage) { }

        public void LastActivityChecTime(DateTime time) { }

        public void OnCompleteUpload(ActivityDispatchRequest request, System.Collections.Hashtable ActivityList, bool bOverAllStatus, string Error)
        {
            UploadResults = ActivityList;
            UploadStatus = bOverAllStatus;
            Uploaded.Set();
        }
    }
}
