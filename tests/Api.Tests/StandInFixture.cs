using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Xml.Serialization;
using AbacusServer;
using Microsoft.Win32;
using Tests.Shared;
using Xunit;

namespace Api.Tests
{
    /// <summary>
    /// The AbacusServer stand-in on a free 127.0.0.1 port with the shipped data folder, and the
    /// product's registry key HKLM\SOFTWARE\Abacus that ApiCommonHelper reads (HttpTimeOutInSec):
    /// under Mono the machine registry is a folder, here one of this test run.
    /// </summary>
    public class StandInFixture : IDisposable
    {
        public StandInFixture()
        {
            if (Type.GetType("Mono.Runtime") != null)
            {
                Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "api-tests-registry-" + Guid.NewGuid().ToString("N")));
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Abacus"))
                    key.SetValue("HttpTimeOutInSec", "10");
            }
            DataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AbacusServerData");
            Server = new StandInServer(Loopback.FreePort(), DataFolder);
            Server.Start();
        }

        public string DataFolder { get; private set; }
        public StandInServer Server { get; private set; }

        /// <summary>The BaseUrl of the web services, as ApiCommonHelper.MainServerURL builds it.</summary>
        public string WebServicesUrl
        {
            get { return Server.BaseAddress + "AbacusWebServices/"; }
        }

        /// <summary>Answers with the raw-Deflate XML of value, as the web services do.</summary>
        public static void ReplyDeflated<T>(HttpListenerResponse response, T value)
        {
            using (MemoryStream data = new MemoryStream())
            {
                using (DeflateStream deflate = new DeflateStream(data, CompressionMode.Compress, true))
                    new XmlSerializer(typeof(T)).Serialize(deflate, value);
                StandInServer.Reply(response, 200, data.ToArray());
            }
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }

    [CollectionDefinition("StandIn")]
    public class StandInCollection : ICollectionFixture<StandInFixture>
    {
    }
}
