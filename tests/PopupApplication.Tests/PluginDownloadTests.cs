using System;
using System.Collections.Generic;
using System.IO;
using DalvoZa.Common.PopupApplication;
using DalvoZa.PluginManagement;
using Xunit;

namespace PopupApplication.Tests
{
    /// <summary>
    /// A new data cache that lists plug-ins (Program.ReloadPlugins): the plug-in manager downloads
    /// each from the server into the folder the plug-in factory loads from.
    /// </summary>
    public class PluginDownloadTests : IClassFixture<StandInFixture>
    {
        private readonly StandInFixture _standIn;

        public PluginDownloadTests(StandInFixture standIn)
        {
            _standIn = standIn;
        }

        [Fact]
        public void ListedPluginIsUnpackedWhereTheFactoryLoads()
        {
            PopupSettings settings = new PopupSettings(_standIn.Port);
            PluginManager manager = new PluginManager(new PluginFactory(settings.PluginFolder));

            PluginManager.PluginLoadStatus status = manager.EngagePlugins(
                new List<BPPlugin> { new BPPlugin { Id = "demo", Name = "Demo", Version = "2", AssemblyName = "Demo.Plugin" } }, settings);

            Assert.Equal(PluginManager.PluginLoadStatus.NewPluginRecieved, status);
            Assert.Equal(new byte[] { 77, 90, 1, 2, 3 }, File.ReadAllBytes(Path.Combine(settings.PluginFolder, "demo", "Demo.Plugin.dll")));
        }

        [Fact]
        public void PluginTheServerNoLongerHasLeavesThePluginsUnchanged()
        {
            PopupSettings settings = new PopupSettings(_standIn.Port);
            PluginManager manager = new PluginManager(new PluginFactory(settings.PluginFolder));

            PluginManager.PluginLoadStatus status = manager.EngagePlugins(
                new List<BPPlugin> { new BPPlugin { Id = "gone", Name = "Gone", Version = "1", AssemblyName = "Gone.Plugin" } }, settings);

            Assert.Equal(PluginManager.PluginLoadStatus.Unchanged, status);
            Assert.False(Directory.Exists(Path.Combine(settings.PluginFolder, "gone")));
        }

        [Fact]
        public void PluginThatFailsAfterANewOneStillReportsTheNewOne()
        {
            PopupSettings settings = new PopupSettings(_standIn.Port);
            PluginManager manager = new PluginManager(new PluginFactory(settings.PluginFolder));

            PluginManager.PluginLoadStatus status = manager.EngagePlugins(new List<BPPlugin> {
                new BPPlugin { Id = "demo", Name = "Demo", Version = "2", AssemblyName = "Demo.Plugin" },
                new BPPlugin { Id = "gone", Name = "Gone", Version = "1", AssemblyName = "Gone.Plugin" } }, settings);

            Assert.Equal(PluginManager.PluginLoadStatus.NewPluginRecieved, status);
        }

        /// <summary>
        /// The popup's settings as Program gives them: the plug-ins go to the Plugins folder of its
        /// application-data folder.
        /// </summary>
        private class PopupSettings : IApplicationSettings
        {
            private readonly int _port;
            private readonly string _appData = Path.Combine(Path.GetTempPath(), "popupapp-plugins-" + Guid.NewGuid().ToString("N"));

            public PopupSettings(int port)
            {
                _port = port;
                Directory.CreateDirectory(PluginFolder);
            }

            public string PluginFolder { get { return Path.Combine(_appData, "Plugins"); } }

            public int GetServerType() { return 1; }
            public string GetServerAddress() { return "127.0.0.1"; }
            public int GetServerPort() { return _port; }
            public string GetTempPath() { return _appData; }
            public string GetAppDataPath() { return _appData; }
            public string GetDataCacheVersion() { return string.Empty; }
            public object GetAPL() { return null; }
            public string GetVersion() { return "3.0.0.0"; }
            public int GetClientPort() { return 9090; }
            public string GetInstallPath() { return _appData; }
            public string GetPluginDownloadPath() { return PluginFolder; }
            public string GetBPHelperVersion() { return string.Empty; }
            public string GetAPLRefKey() { return string.Empty; }
            public string GetPreferenceRefKey() { return string.Empty; }
        }
    }
}
