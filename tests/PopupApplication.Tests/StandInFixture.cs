using System;
using System.IO;
using AbacusServer;
using Tests.Shared;

namespace PopupApplication.Tests
{
    /// <summary>The AbacusServer stand-in on a free 127.0.0.1 port, with a data folder of its own.</summary>
    public class StandInFixture : IDisposable
    {
        public StandInFixture()
        {
            DataFolder = Path.Combine(Path.GetTempPath(), "popupapp-tests-" + Guid.NewGuid().ToString("N"));
            Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AbacusServerData"), DataFolder);
            // One plug-in for the plug-in download: listed in the cache, its file under plugins/.
            string cache = Path.Combine(DataFolder, "datacache.xml");
            File.WriteAllText(cache, File.ReadAllText(cache).Replace("<plugins />",
                "<plugins><plugin id=\"demo\" name=\"Demo\" version=\"2\" assemblyname=\"Demo.Plugin\" /></plugins>"));
            Directory.CreateDirectory(Path.Combine(DataFolder, "plugins", "demo"));
            File.WriteAllBytes(Path.Combine(DataFolder, "plugins", "demo", "Demo.Plugin.dll"), new byte[] { 77, 90, 1, 2, 3 });

            Port = Loopback.FreePort();
            Server = new StandInServer(Port, DataFolder);
            Server.Start();
        }

        public int Port { get; private set; }
        public string DataFolder { get; private set; }
        public StandInServer Server { get; private set; }

        public void Dispose()
        {
            Server.Dispose();
            Directory.Delete(DataFolder, true);
        }

        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string dir in Directory.GetDirectories(from))
                Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }
    }
}
