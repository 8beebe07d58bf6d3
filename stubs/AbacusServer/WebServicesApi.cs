// Stand-in for the Abacus server, which can't be had: the Abacus web services under
// /AbacusWebServices/api/ that the web proxies (008) call, answered from <data>/webservices.
// A request is the XML of its filter with the account in X-AccountVerificationToken; a reply is
// raw-Deflate compressed XML, as ApiProxyHandler reads it.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace AbacusServer
{
    public class WebServicesApi
    {
        public const string Path = "/AbacusWebServices/api/";

        private static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        private readonly string _folder;

        public WebServicesApi(string dataFolder)
        {
            _folder = System.IO.Path.Combine(dataFolder, "webservices");
        }

        public void Register(StandInServer server)
        {
            server.AddRoute(Path + "Common/GetAllGlobalSettings", null, GetAllGlobalSettings);
            server.AddRoute(Path + "DS/GetTasks", null, GetTasks);
        }

        /// <summary>globalsettings.xml: the rows without AccountID and those of the caller's account.</summary>
        private void GetAllGlobalSettings(StandInRequest request, HttpListenerResponse response)
        {
            Guid account;
            if (!Account(request, response, out account))
                return;
            XDocument settings = XDocument.Load(System.IO.Path.Combine(_folder, "globalsettings.xml"));
            settings.Root.Elements("GlobalSettingsEntity").Where(s => !OfAccount(s, account, true)).Remove();
            ReplyDeflated(response, settings);
        }

        /// <summary>tasks.xml: the caller's tasks whose IsScheduled is the TaskFilters' one.</summary>
        private void GetTasks(StandInRequest request, HttpListenerResponse response)
        {
            Guid account;
            if (!Account(request, response, out account))
                return;
            XElement filter = XDocument.Load(new MemoryStream(request.Body)).Root;
            bool scheduled = (bool?)filter.Element("IsScheduled") ?? false;
            XDocument tasks = XDocument.Load(System.IO.Path.Combine(_folder, "tasks.xml"));
            tasks.Root.Elements("TasksEntity")
                .Where(t => !OfAccount(t, account, false) || ((bool?)t.Element("IsScheduled") ?? false) != scheduled)
                .Remove();
            ReplyDeflated(response, tasks);
        }

        /// <summary>The account of the X-AccountVerificationToken header; 401 without one.</summary>
        private static bool Account(StandInRequest request, HttpListenerResponse response, out Guid account)
        {
            if (Guid.TryParse(request.Http.Headers["X-AccountVerificationToken"], out account))
                return true;
            StandInServer.Reply(response, 401, "no account token", Encoding.ASCII);
            return false;
        }

        private static bool OfAccount(XElement row, Guid account, bool sharedRows)
        {
            XElement id = row.Element("AccountID");
            if (id == null || (bool?)id.Attribute(Xsi + "nil") == true)
                return sharedRows;
            return Guid.Parse(id.Value) == account;
        }

        private static void ReplyDeflated(HttpListenerResponse response, XDocument reply)
        {
            using (MemoryStream data = new MemoryStream())
            {
                using (DeflateStream deflate = new DeflateStream(data, CompressionMode.Compress, true))
                    reply.Save(deflate);
                StandInServer.Reply(response, 200, data.ToArray());
            }
        }
    }
}
