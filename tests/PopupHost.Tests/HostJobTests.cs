using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using DalvoZa.Business.Entity.DC;
using DalvoZa.Common;
using DalvoZa.Net.Pipe;
using DalvoZa.Popup.Host.Runtime;
using ICSharpCode.SharpZipLib.Zip;
using log4net.Appender;
using log4net.Config;
using Xunit;

namespace PopupHost.Tests
{
    [Collection("host")]
    public class CommandLineTests
    {
        private static readonly MemoryAppender Log = StartLog();

        public CommandLineTests(HostFixture host)
        {
        }

        private static MemoryAppender StartLog()
        {
            MemoryAppender appender = new MemoryAppender();
            BasicConfigurator.Configure(appender);
            return appender;
        }

        /// <summary>What the host logged (no plug-in can be loaded here, so the log shows where a message went).</summary>
        private static bool Logged(string text, int waitMs = 5000)
        {
            DateTime until = DateTime.Now.AddMilliseconds(waitMs);
            do
            {
                if (Log.GetEvents().Any(e => e.RenderedMessage != null && e.RenderedMessage.Contains(text)))
                    return true;
                Thread.Sleep(50);
            }
            while (DateTime.Now < until);
            return false;
        }

        private static void Run(params string[] args)
        {
            new CommandlineRequestHandler(new ReadOnlyCollection<string>(args)).Process();
        }

        [Fact]
        public void MenuArgumentsBecomeASystemMessage()
        {
            // Messages to a plug-in need a loaded add-in (System.AddIn), so the host itself is the
            // receiver here: its settings menu opens the settings window.
            Run("pid=host", "mid=menu", "v=settings");

            Assert.True(Logged("opening the settings window"));
        }

        [Fact]
        public void ShutRestartsTheHostAndAMissingMenuIdSendsNothing()
        {
            Run("shut=1");
            Assert.True(Logged("RestartRuntimeHost"));

            Run("pid=" + Guid.NewGuid());
            Assert.True(Logged("invalid pluginid or menu id in command line"));
        }
    }

    [Collection("host")]
    public class ServiceMessageTests
    {
        private readonly HostFixture _host;

        public ServiceMessageTests(HostFixture host)
        {
            _host = host;
        }

        [Fact]
        public void SessionChangeFromTheServiceDownloadsTheConfiguration()
        {
            // As the popup service's NotifyRuntimeOnSessionChange builds it and its PipeHelper sends it.
            PopupMessage sessionChange = new PopupMessage { MessageList = new List<PluginMessage> { new PluginMessage
            {
                PluginID = "host",
                MessageList = new List<Message> { new Message { PluginId = "host", Type = MessageType.Response, Command = "sessionchange", Data = "SessionChange" } }
            } } };
            byte[] data = Encoding.UTF8.GetBytes(sessionChange.ToXml());
            IPipeCallbackHandler handler = (IPipeCallbackHandler)Activator.CreateInstance(typeof(Program).GetNestedType("ServiceMessageHandler", BindingFlags.NonPublic), true);
            int sent = _host.Server.PopupEx.ConfigurationRequests.Count;

            PipeMessageHeader replyHeader;
            byte[] reply;
            handler.OnServerRequestReceived(new PipeMessageHeader { size = (uint)data.Length, type = unchecked((uint)Constants.PipeMessageTypeToHost) }, data, out replyHeader, out reply);

            // The download runs on a worker; it is waited for to its end, so that the next test finds the watcher idle.
            FieldInfo downloading = typeof(DalvoZa.Popup.Host.Runtime.Config.ConfigWatcher).GetField("_IsDownloading", BindingFlags.NonPublic | BindingFlags.Instance);
            DateTime until = DateTime.Now.AddSeconds(10);
            while ((_host.Server.PopupEx.ConfigurationRequests.Count == sent || (bool)downloading.GetValue(Program.Instance.ConfigWatcher)) && DateTime.Now < until)
                Thread.Sleep(50);
            Assert.Equal(sent + 1, _host.Server.PopupEx.ConfigurationRequests.Count);
        }
    }

    [Collection("host")]
    public class PluginPackageTests
    {
        // An indented package: whitespace between the file entries.
        private const string IndentedFileList = "<FileList version=\"1.0.0.0\">\n"
            + "  <metadata name=\"LocalDemo\" assemblyname=\"LocalDemo\" version=\"1.0.0.0\" />\n"
            + "  <file name=\"a.txt\" target=\"install\">\n    <data>QQ==</data>\n  </file>\n"
            + "  <file name=\"b.txt\" target=\"install\">\n    <data>Qg==</data>\n  </file>\n</FileList>\n";

        public PluginPackageTests(HostFixture host)
        {
        }

        [Fact]
        public void IndentedPackageWritesEveryFile()
        {
            string installPath = Path.Combine(Program.Instance.CurrentMellaTiaSettings.UserTempPath, "plugin-" + Guid.NewGuid().ToString("N"));
            PluginLoader loader = new PluginLoader(new DalvoZa.Business.Entity.AB.PluginsEntity { Name = "Demo", Path = "Demo" }, new PluginRuntimeManager());
            IList<ExternalPluginFile> files;
            string version;
            Assert.True(loader.DeSerilize(installPath, Encoding.ASCII.GetBytes(IndentedFileList), out files, out version));
            Assert.Equal(2, files.Count);
            Assert.Equal("B", File.ReadAllText(Path.Combine(installPath, "b.txt")));

            // The same package as a local APE file beside the host.
            string localApe = Path.Combine(Program.Instance.GetInstallPath, "LocalAPE");
            Directory.CreateDirectory(localApe);
            try
            {
                using (ZipOutputStream zip = new ZipOutputStream(File.Create(Path.Combine(localApe, "LocalDemo.ape"))) { Password = "PLUGIN_PACKAGE_PASSWORD" })
                {
                    byte[] data = Encoding.ASCII.GetBytes(IndentedFileList);
                    zip.PutNextEntry(new ZipEntry("LocalDemo"));
                    zip.Write(data, 0, data.Length);
                }
                new DalvoZa.Popup.Host.Runtime.Helper.LocalAPEHelper().VerifyLocalPlugin();
                Assert.Equal("B", File.ReadAllText(Path.Combine(Program.Instance.CurrentMellaTiaSettings.UserAppDataPath, "AddIns", "LocalDemo", "b.txt")));
            }
            finally
            {
                Directory.Delete(localApe, true);
            }
        }

        [Fact]
        public void ANullUserContextKeepsTheKnownUser()
        {
            PluginRuntimeManager runtime = new PluginRuntimeManager();
            runtime.OnChangeUserContext(new DalvoZa.Popup.Data.UserContext { FirstName = "Ann", PIN = "1234" });

            runtime.OnChangeUserContext(null);

            Assert.Equal("Ann", runtime.FirstName());
            Assert.Equal("1234", runtime.PIN());
        }
    }

    public class PipelineFolderTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "popuphost-pipeline-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            Directory.Delete(_root, true);
        }

        [Fact]
        public void PipelineFoldersAreCopiedToTheUserFolderAndKeptIdentical()
        {
            string install = Path.Combine(_root, "install"), user = Path.Combine(_root, "user");
            foreach (string folder in new[] { "Contracts", "AddInViews", "AddInSideAdapters", "HostSideAdapters" })
            {
                Directory.CreateDirectory(Path.Combine(install, folder));
                File.WriteAllText(Path.Combine(install, folder, folder + ".dll"), folder);
            }

            Assert.True(new PluginRuntimeValidator(user, install).Validate());
            foreach (string folder in new[] { "Contracts", "AddInViews", "AddInSideAdapters", "HostSideAdapters" })
                Assert.True(DirectoryHelper.AreIdentical(Path.Combine(install, folder), Path.Combine(user, folder)));
            Assert.True(Directory.Exists(Path.Combine(user, "AddIns")));

            // A changed segment in the install folder replaces the user's copy on the next check.
            File.WriteAllText(Path.Combine(install, "Contracts", "Contracts.dll"), "Contracts v2");
            Assert.True(new PluginRuntimeValidator(user, install).Validate());
            Assert.Equal("Contracts v2", File.ReadAllText(Path.Combine(user, "Contracts", "Contracts.dll")));

            // A pipeline segment missing from the install folder fails the check.
            Directory.Delete(Path.Combine(install, "HostSideAdapters"), true);
            Assert.False(new PluginRuntimeValidator(user, install).Validate());
        }
    }
}
