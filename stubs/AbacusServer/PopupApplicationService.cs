// Stand-in for the Abacus server, which can't be had: the ISAPI calls of the popup application (018)
// beside the data cache: the plug-in package download and the iShip order history.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace AbacusServer
{
    /// <summary>
    /// Data folder: the plug-ins are the &lt;plugin id version&gt; entries of datacache.xml, their
    /// files in plugins/&lt;id&gt;/. The order histories clients post are kept in memory.
    /// </summary>
    public class PopupApplicationService
    {
        private readonly string _dataFolder;
        private readonly List<XElement> _orderHistory = new List<XElement>();

        public PopupApplicationService(string dataFolder)
        {
            _dataFolder = dataFolder;
        }

        /// <summary>The order histories received, oldest first.</summary>
        public IList<XElement> OrderHistory
        {
            get { lock (_orderHistory) return _orderHistory.ToList(); }
        }

        public void Register(StandInServer server)
        {
            server.AddRoute(IsapiService.Path, "PluginDownload", PluginDownload);
            server.AddRoute(IsapiService.Path, "UpdateOrderHistory", UpdateOrderHistory);
        }

        /// <summary>
        /// PluginDownload&amp;id=&amp;v=: "plugin-removed" for a plug-in the cache does not list or
        /// that has no files, "no-update-available" when v is its version, else its files as a
        /// FileList (the BPHelper package format).
        /// </summary>
        private void PluginDownload(StandInRequest request, HttpListenerResponse response)
        {
            string id = request.Param("id");
            XElement plugin = XDocument.Load(Path.Combine(_dataFolder, "datacache.xml")).Descendants("plugin")
                .FirstOrDefault(p => (string)p.Attribute("id") == id);
            string folder = Path.Combine(_dataFolder, "plugins", Path.GetFileName(id));
            if (plugin == null || id.Length == 0 || !Directory.Exists(folder))
            {
                StandInServer.Reply(response, 200, "plugin-removed", Encoding.ASCII);
                return;
            }
            string version = (string)plugin.Attribute("version");
            if (request.Param("v") == version)
            {
                StandInServer.Reply(response, 200, "no-update-available", Encoding.ASCII);
                return;
            }
            XElement list = new XElement("FileList", new XAttribute("version", version),
                Directory.GetFiles(folder).Select(f => new XElement("file",
                    new XAttribute("name", Path.GetFileName(f)), new XAttribute("target", "install"),
                    new XElement("data", Convert.ToBase64String(File.ReadAllBytes(f))))));
            StandInServer.Reply(response, 200, list.ToString(SaveOptions.DisableFormatting), Encoding.ASCII);
        }

        /// <summary>Keeps the posted order history (the XML of a SendFilesOrderDetails); 400 for a body that is no XML.</summary>
        private void UpdateOrderHistory(StandInRequest request, HttpListenerResponse response)
        {
            XElement order;
            try
            {
                order = XElement.Parse(Encoding.UTF8.GetString(request.Body));
            }
            catch (Exception)
            {
                StandInServer.Reply(response, 400, "no order history", Encoding.ASCII);
                return;
            }
            lock (_orderHistory)
                _orderHistory.Add(order);
            StandInServer.Reply(response, 200, "success", Encoding.ASCII);
        }
    }
}
