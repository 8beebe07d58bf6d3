using System;
using System.IO;
using DalvoZa.LogManagement;
using log4net;
using log4net.Config;
using Xunit;

namespace Foundation.Tests
{
    public class LogHelperTests
    {
        [Fact]
        public void WritesToTheFileThatLog4netConfigNames()
        {
            string folder = Path.Combine(Path.GetTempPath(), "loghelper-" + Guid.NewGuid().ToString("N"));
            GlobalContext.Properties["LogPath"] = folder;
            GlobalContext.Properties["LogFileName"] = "Foundation.Tests";
            XmlConfigurator.Configure(new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log4net.config")));

            LogHelper.LogInformation("kept as it is {0}");
            LogHelper.LogError("bad format {x}", 42);
            LogHelper.LogException(new InvalidOperationException("boom"), "failed at {0}", "step 2");
            LogManager.ShutdownRepository();

            string text = File.ReadAllText(Path.Combine(folder, "Foundation.Tests.log"));
            Assert.Contains("kept as it is {0}", text);
            Assert.Contains("bad format {x}", text);
            Assert.Contains("failed at step 2", text);
            Assert.Contains("boom", text);
        }
    }
}
