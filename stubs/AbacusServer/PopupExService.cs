// Stand-in for the Abacus server, which can't be had: the popup web service (api/PopupEx) the tray
// host (DalvoZa.Popup.Host.Runtime) calls. It answers from <data>/popupex and keeps what clients send.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace AbacusServer
{
    /// <summary>
    /// Data folder popupex/: runtimeconfiguration.xml (the runtime configuration, its version
    /// attribute is the configuration and cache version), cacheconfiguration.xml (the cache reply
    /// without UpdateAvilable), additionalsettings.xml, notifications.xml and, optionally, cachedata
    /// (the cache bytes as the client is to receive them).
    /// </summary>
    public class PopupExService
    {
        public const string Path = "/AbacusWebServices/api/PopupEx/";

        private readonly object _lock = new object();
        private readonly string _folder;
        private readonly List<XElement> _configurationRequests = new List<XElement>();

        public PopupExService(string dataFolder)
        {
            _folder = System.IO.Path.Combine(dataFolder, "popupex");
        }

        /// <summary>The GetPopupConfiguration requests received, oldest first.</summary>
        public IList<XElement> ConfigurationRequests
        {
            get { lock (_lock) return _configurationRequests.ToArray(); }
        }

        public void Register(StandInServer server)
        {
            server.AddRoute(Path + "GetPopupConfiguration", null, GetPopupConfiguration);
        }

        /// <summary>
        /// A multipart reply, parts named by file name: RuntimeConfiguration, CacheConfiguration,
        /// AdditionalSettings and NotificationData as raw-deflated XML, CacheData as it is. A client
        /// that sends the current version gets "NOUPDATE" and no cache.
        /// </summary>
        private void GetPopupConfiguration(StandInRequest request, HttpListenerResponse response)
        {
            XElement filter = XElement.Parse(Encoding.UTF8.GetString(request.Body));
            lock (_lock)
                _configurationRequests.Add(filter);
            XElement configRequest = filter.Element("PopupRuntimeConfigRequest");
            string clientVersion = configRequest == null ? null : (string)configRequest.Attribute("version");

            XElement runtimeConfiguration = XElement.Load(File("runtimeconfiguration.xml"));
            bool update = clientVersion != (string)runtimeConfiguration.Attribute("version");
            if (!update)
                runtimeConfiguration = new XElement("dalvoza_configuration", new XAttribute("version", "NOUPDATE"));
            XElement cacheConfiguration = XElement.Load(File("cacheconfiguration.xml"));
            cacheConfiguration.Add(new XElement("UpdateAvilable", update ? "true" : "false"));

            string boundary = "----abacus" + Guid.NewGuid().ToString("N");
            using (MemoryStream body = new MemoryStream())
            {
                WritePart(body, boundary, "RuntimeConfiguration", Deflate(runtimeConfiguration.ToString()));
                WritePart(body, boundary, "CacheConfiguration", Deflate(cacheConfiguration.ToString()));
                if (update && System.IO.File.Exists(File("cachedata")))
                    WritePart(body, boundary, "CacheData", System.IO.File.ReadAllBytes(File("cachedata")));
                WritePart(body, boundary, "AdditionalSettings", Deflate(System.IO.File.ReadAllText(File("additionalsettings.xml"))));
                WritePart(body, boundary, "NotificationData", Deflate(System.IO.File.ReadAllText(File("notifications.xml"))));
                byte[] end = Encoding.ASCII.GetBytes("--" + boundary + "--\r\n");
                body.Write(end, 0, end.Length);
                response.ContentType = "multipart/form-data; boundary=" + boundary;
                StandInServer.Reply(response, 200, body.ToArray());
            }
        }

        private string File(string name)
        {
            return System.IO.Path.Combine(_folder, name);
        }

        private static void WritePart(Stream body, string boundary, string name, byte[] data)
        {
            byte[] head = Encoding.ASCII.GetBytes("--" + boundary + "\r\n"
                + "Content-Disposition: form-data; name=\"" + name + "\"; filename=\"" + name + "\"\r\n"
                + "Content-Type: application/octet-stream\r\n\r\n");
            body.Write(head, 0, head.Length);
            body.Write(data, 0, data.Length);
            body.Write(new byte[] { 13, 10 }, 0, 2);
        }

        private static byte[] Deflate(string xml)
        {
            byte[] data = Encoding.UTF8.GetBytes(xml);
            using (MemoryStream output = new MemoryStream())
            {
                using (DeflateStream deflate = new DeflateStream(output, CompressionMode.Compress))
                    deflate.Write(data, 0, data.Length);
                return output.ToArray();
            }
        }
    }
}
