using System;
using System.IO;
using Abacus.Remote.Data;
using Abacus.RemoteAgent;
using DalvoZa.Common;
using Xunit;

namespace Contracts.Tests
{
    public class RemoteDataTests
    {
        [Fact]
        public void RuntimeSettingsFileGivesServerAddressPortAndSsl()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + "_Abacus.Runtime.Settings.config");
            try
            {
                File.WriteAllText(path, "<?xml version=\"1.0\"?><runtimesettings><serveraddress>127.0.0.1</serveraddress>"
                    + "<serverport>8443</serverport><usessl>Yes</usessl><rqmkeepjobinclient>true</rqmkeepjobinclient></runtimesettings>");

                // Read the way the agent reads its settings file (005 ProgramManager.GetRuntimeSettingsConfig).
                RuntimeSettingsConfig settings = File.ReadAllText(path).FromXMLToObject<RuntimeSettingsConfig>();

                Assert.Equal("127.0.0.1", settings.AbacusServerAddress);
                Assert.Equal(8443, settings.AbacusServerPort);
                Assert.True(settings.UseSSL);
                Assert.True(settings.RQMKeepJobInClient);

                File.WriteAllText(path, "<runtimesettings><serveraddress>127.0.0.1</serveraddress><usessl>0</usessl></runtimesettings>");
                settings = File.ReadAllText(path).FromXMLToObject<RuntimeSettingsConfig>();

                Assert.Equal(80, settings.AbacusServerPort);
                Assert.Equal(9090, settings.PopupPort);
                Assert.False(settings.UseSSL);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void LastSyncTimeParsesTheStoredTimeAndABadOne()
        {
            DeviceCacheConfig config = "<devicecacheconfig><rqmlastsynctime>20240131235959</rqmlastsynctime></devicecacheconfig>"
                .FromXMLToObject<DeviceCacheConfig>();
            Assert.Equal(new DateTime(2024, 1, 31, 23, 59, 59), config.RQMLastSyncTime);

            config.RQMLastSyncTime = new DateTime(2023, 7, 4, 5, 6, 7);
            Assert.Contains("<rqmlastsynctime>20230704050607</rqmlastsynctime>", config.ToXml());

            config._xmlRQMLastSyncTime = null;
            Assert.Equal(DateTime.MinValue, config.RQMLastSyncTime);

            // A value in another format reads as the current time.
            DateTime before = DateTime.Now;
            config._xmlRQMLastSyncTime = "2024-01-31 23:59";
            DateTime parsed = config.RQMLastSyncTime;
            Assert.InRange(parsed, before, DateTime.Now);
        }

        [Fact]
        public void PipeResultToXmlAndBack()
        {
            PipeResult result = new PipeResult { Status = true, ResponseData = "queue <1> & \"2\"".Encript(), ErrorMessage = "line 1\nline 2" };

            PipeResult back = result.ToXml().FromXMLToObject<PipeResult>();

            Assert.True(back.Status);
            Assert.Equal("queue <1> & \"2\"", ExtensionClass.Decript(back.ResponseData));
            Assert.Equal(result.ErrorMessage, back.ErrorMessage);
        }
    }
}
