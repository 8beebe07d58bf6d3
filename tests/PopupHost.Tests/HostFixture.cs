using System;
using System.Collections.Generic;
using System.IO;
using Abacus.Cache.Entity;
using StandInServer = AbacusServer.StandInServer;
using DalvoZa.Popup.Host.Runtime;
using ICSharpCode.SharpZipLib.Zip;
using Tests.Shared;
using Xunit;

namespace PopupHost.Tests
{
    /// <summary>
    /// The AbacusServer stand-in on a free 127.0.0.1 port, serving the shipped data folder plus a
    /// zipped MsgPack data cache, and the host's settings pointing at it (the settings file beside
    /// the host, as the host reads it; the user folders in a temp folder).
    /// </summary>
    public class HostFixture : IDisposable
    {
        public readonly Guid DepartmentId = Guid.NewGuid();

        public HostFixture()
        {
            Port = Loopback.FreePort();

            Root = Path.Combine(Path.GetTempPath(), "popuphost-tests-" + Guid.NewGuid().ToString("N"));
            DataFolder = Path.Combine(Root, "data");
            CopyFolder(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AbacusServerData"), DataFolder);
            CacheData = ZipCache(new PopupCache
            {
                Departments = new GenericField
                {
                    Name = "Department",
                    Values = new List<GenericFieldValue> { new GenericFieldValue { ID = DepartmentId, Number = "D1", Name = "Sales" } }
                },
                ConfigSettings = new ConfigSettings { LockServerSettings = true }
            });
            File.WriteAllBytes(Path.Combine(DataFolder, "popupex", "cachedata"), CacheData);
            Server = new StandInServer(Port, DataFolder);
            Server.Start();

            File.WriteAllText(Program.Instance.SettingsFilePath,
                "<runtimesettings><serveraddress>127.0.0.1</serveraddress><serverport>" + Port + "</serverport></runtimesettings>");
            Program.Instance.EnsureMellaTiaConfigFile();
            Program.Instance.CurrentMellaTiaSettings.UserAppDataPath = Directory.CreateDirectory(Path.Combine(Root, "appdata")).FullName;
            Program.Instance.CurrentMellaTiaSettings.UserTempPath = Directory.CreateDirectory(Path.Combine(Root, "temp")).FullName;
        }

        public int Port { get; private set; }
        public string Root { get; private set; }
        public string DataFolder { get; private set; }
        public byte[] CacheData { get; private set; }
        public StandInServer Server { get; private set; }

        public void Dispose()
        {
            Server.Dispose();
            File.Delete(Program.Instance.SettingsFilePath);
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }

        /// <summary>The cache as the server sends a compressed MsgPack cache: one zip entry.</summary>
        private static byte[] ZipCache(PopupCache cache)
        {
            return Zip(cache.SerializeUsingMsgPack());
        }

        public static byte[] Zip(byte[] packed)
        {
            using (MemoryStream zip = new MemoryStream())
            {
                using (ZipOutputStream output = new ZipOutputStream(zip))
                {
                    output.PutNextEntry(new ZipEntry("datacache"));
                    output.Write(packed, 0, packed.Length);
                    output.CloseEntry();
                }
                return zip.ToArray();
            }
        }

        private static void CopyFolder(string source, string target)
        {
            Directory.CreateDirectory(target);
            foreach (string file in Directory.GetFiles(source))
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)));
            foreach (string folder in Directory.GetDirectories(source))
                CopyFolder(folder, Path.Combine(target, Path.GetFileName(folder)));
        }
    }

    [CollectionDefinition("host")]
    public class HostCollection : ICollectionFixture<HostFixture>
    {
    }
}
