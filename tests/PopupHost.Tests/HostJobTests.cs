using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using DalvoZa.Common;
using DalvoZa.Popup.Host.Runtime;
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
