// Stand-in for the Abacus server, which can't be had: the ISAPI data-cache service the popup client
// (DalvoZa.DataCache) calls. It answers from the data folder and keeps what clients send, in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace AbacusServer
{
    /// <summary>
    /// Data folder: datacache.xml (the "3x" data cache), users.xml (&lt;user name email pin cardid
    /// dctrl fname lname&gt;, each with an optional &lt;user_preferences&gt;), resources/ (GetResource
    /// files, customerlogo.png is the logo) and bphelper/ (the files of the BPHelper package).
    /// </summary>
    public class IsapiService
    {
        /// <summary>Agrees with DalvoZa.Common.URI: /{URL_SERVICES_VD_PATH_IISAP}/{URL_WEBSERVICE_IISAPI_NAME}.</summary>
        public const string Path = "/abacus/abacusisapi.dll";

        private static readonly Encoding Latin1 = Encoding.GetEncoding("iso-8859-1");
        private readonly object _lock = new object();
        private readonly string _dataFolder;
        private readonly XDocument _cache;
        private readonly List<XElement> _users;
        private readonly Dictionary<string, XElement> _preferences = new Dictionary<string, XElement>(StringComparer.OrdinalIgnoreCase);
        private readonly List<XElement> _activities = new List<XElement>();
        private readonly Dictionary<string, XElement> _clients = new Dictionary<string, XElement>(StringComparer.OrdinalIgnoreCase);
        private int _activityCount;

        public IsapiService(string dataFolder)
        {
            _dataFolder = dataFolder;
            _cache = XDocument.Load(System.IO.Path.Combine(dataFolder, "datacache.xml"));
            _users = XDocument.Load(System.IO.Path.Combine(dataFolder, "users.xml")).Root.Elements("user").ToList();
            foreach (XElement user in _users)
            {
                XElement prefs = user.Element("user_preferences");
                if (prefs != null)
                    _preferences[(string)user.Attribute("name")] = prefs;
            }
        }

        public string CacheVersion
        {
            get { return (string)_cache.Descendants("datacache").First().Attribute("version"); }
        }

        /// <summary>The clientinfo elements of the registered clients.</summary>
        public IList<XElement> RegisteredClients
        {
            get { lock (_lock) return _clients.Values.ToList(); }
        }

        public void Register(StandInServer server)
        {
            server.AddRoute(Path, "GetDataCacheEx", GetDataCacheEx);
            server.AddRoute(Path, "GetPendingJobs", GetPendingJobs);
            server.AddRoute(Path, "UploadActivity", UploadActivity);
            server.AddRoute(Path, "AuthenticateUser", AuthenticateUser);
            server.AddRoute(Path, "RegisterClient", RegisterClient);
            server.AddRoute(Path, "UnRegisterClient", UnRegisterClient);
            server.AddRoute(Path, "GetUserPreferences", GetUserPreferences);
            server.AddRoute(Path, "SetUserPreferences", SetUserPreferences);
            server.AddRoute(Path, "BPHelperDownload", BPHelperDownload);
            server.AddRoute(Path, "GetResource", GetResource);
        }

        /// <summary>
        /// The cache when the client's version (DataCacheVer header, else ver=) differs from the
        /// data folder's, zipped when DataCacheCompress is 1; headers UpdateAvailable,
        /// DataCompressed, APLRef, UDRef and logo_size.
        /// </summary>
        private void GetDataCacheEx(StandInRequest request, HttpListenerResponse response)
        {
            string clientVersion = request.Http.Headers["DataCacheVer"];
            if (string.IsNullOrEmpty(clientVersion))
                clientVersion = request.Param("ver");
            lock (_lock)
            {
                XElement prefs = Preferences(request.Param("user"));
                response.Headers["APLRef"] = prefs != null ? (string)prefs.Attribute("aplrefkey") ?? string.Empty : string.Empty;
                response.Headers["UDRef"] = prefs != null && prefs.Element("userdetails") != null ? (string)prefs.Element("userdetails").Attribute("userdeptrefkey") ?? string.Empty : string.Empty;
            }
            FileInfo logo = new FileInfo(System.IO.Path.Combine(_dataFolder, "resources", "customerlogo.png"));
            response.Headers["logo_size"] = logo.Exists ? logo.Length.ToString() : "0";
            if (clientVersion == CacheVersion)
            {
                response.Headers["UpdateAvailable"] = "0";
                StandInServer.Reply(response, 200, new byte[0]);
                return;
            }
            byte[] xml = Encoding.UTF8.GetBytes(_cache.Declaration + Environment.NewLine + _cache.ToString(SaveOptions.DisableFormatting));
            response.Headers["UpdateAvailable"] = "1";
            if (request.Http.Headers["DataCacheCompress"] == "1")
            {
                response.Headers["DataCompressed"] = "1";
                StandInServer.Reply(response, 200, Zip("datacache.xml", xml));
            }
            else
            {
                response.Headers["DataCompressed"] = "0";
                StandInServer.Reply(response, 200, xml);
            }
        }

        /// <summary>The kept activities that are pending (status 1) or waiting (2) for user=, or for no user.</summary>
        private void GetPendingJobs(StandInRequest request, HttpListenerResponse response)
        {
            string user = request.Param("user");
            List<XElement> pending;
            lock (_lock)
            {
                pending = _activities.Where(a => ((string)a.Attribute("status") == "1" || (string)a.Attribute("status") == "2")
                    && (string.IsNullOrEmpty((string)a.Attribute("username")) || string.Equals((string)a.Attribute("username"), user, StringComparison.OrdinalIgnoreCase)))
                    .Select(a => new XElement(a)).ToList();
            }
            XElement reply = new XElement("reply", new XAttribute("status", "success"), new XAttribute("count", pending.Count),
                new XElement("activities_request", new XAttribute("vmajor", "3"), new XAttribute("vminor", "0"),
                    new XElement("sender", new XAttribute("ip", request.Http.Url.Host), new XAttribute("name", request.Http.Url.Host),
                        new XAttribute("port", request.Http.Url.Port), new XAttribute("application", "AbacusServer")),
                    new XElement("activities", pending)));
            StandInServer.Reply(response, 200, reply.ToString(SaveOptions.DisableFormatting), Latin1);
        }

        /// <summary>Keeps each posted activity by id (a new id when it has none), replacing an earlier one.</summary>
        private void UploadActivity(StandInRequest request, HttpListenerResponse response)
        {
            XElement reply = new XElement("reply");
            try
            {
                XDocument doc = XDocument.Parse(Encoding.UTF8.GetString(request.Body));
                lock (_lock)
                {
                    foreach (XElement activity in doc.Descendants("activity").ToList())
                    {
                        if (string.IsNullOrEmpty((string)activity.Attribute("id")))
                            activity.SetAttributeValue("id", "standin-" + (++_activityCount));
                        string id = (string)activity.Attribute("id");
                        _activities.RemoveAll(a => (string)a.Attribute("id") == id);
                        _activities.Add(new XElement(activity));
                        reply.Add(new XElement("activity", new XAttribute("id", id), new XAttribute("status", "success")));
                    }
                }
                reply.SetAttributeValue("status", "success");
                reply.SetAttributeValue("count", reply.Elements().Count());
            }
            catch (System.Xml.XmlException ex)
            {
                reply.SetAttributeValue("status", "failed");
                reply.SetAttributeValue("error", ex.Message);
            }
            StandInServer.Reply(response, 200, reply.ToString(SaveOptions.DisableFormatting), Encoding.UTF8);
        }

        /// <summary>Accepts a user of users.xml whose email and pin match.</summary>
        private void AuthenticateUser(StandInRequest request, HttpListenerResponse response)
        {
            XElement authenticate = XDocument.Parse(Encoding.UTF8.GetString(request.Body)).Descendants("authenticate").First();
            string email = (string)authenticate.Attribute("user");
            string pin = (string)authenticate.Attribute("pin");
            XElement user = _users.FirstOrDefault(u => string.Equals((string)u.Attribute("email"), email, StringComparison.OrdinalIgnoreCase)
                && (string)u.Attribute("pin") == pin);
            XElement reply = user == null
                ? new XElement("reply", new XAttribute("status", "failed"), new XAttribute("error", "unknown user or wrong pin"))
                : new XElement("reply", new XAttribute("status", "success"),
                    new XElement("logonuser", (string)user.Attribute("name")),
                    new XElement("user", user.Attributes()));
            StandInServer.Reply(response, 200, reply.ToString(SaveOptions.DisableFormatting), Encoding.ASCII);
        }

        private void RegisterClient(StandInRequest request, HttpListenerResponse response)
        {
            XElement client = XDocument.Parse(Encoding.UTF8.GetString(request.Body)).Descendants("clientinfo").First();
            lock (_lock)
                _clients[ClientKey(client)] = client;
            StandInServer.Reply(response, 200, "<reply status=\"success\"/>", Encoding.ASCII);
        }

        private void UnRegisterClient(StandInRequest request, HttpListenerResponse response)
        {
            XElement client = XDocument.Parse(Encoding.UTF8.GetString(request.Body)).Descendants("clientinfo").First();
            bool removed;
            lock (_lock)
                removed = _clients.Remove(ClientKey(client));
            StandInServer.Reply(response, 200, removed ? "<reply status=\"success\"/>" : "<reply status=\"failed\" error=\"not registered\"/>", Encoding.ASCII);
        }

        private static string ClientKey(XElement client)
        {
            return (string)client.Attribute("name") + "|" + (string)client.Attribute("user");
        }

        /// <summary>The asked sections (apl, favourites, popuppreferences, userdetails) that are kept for username.</summary>
        private void GetUserPreferences(StandInRequest request, HttpListenerResponse response)
        {
            XElement ask = XDocument.Parse(Encoding.UTF8.GetString(request.Body)).Root;
            string userName = (string)ask.Attribute("username");
            XElement answer = new XElement("user_preferences", new XAttribute("name", userName ?? string.Empty));
            lock (_lock)
            {
                XElement prefs = Preferences(userName);
                if (prefs != null)
                {
                    answer.SetAttributeValue("aplrefkey", (string)prefs.Attribute("aplrefkey"));
                    answer.Add(prefs.Element("server"));
                    foreach (XElement attribute in ask.Descendants("attribute"))
                    {
                        string section = attribute.Value == "popuppreferences" ? "popup_preferences" : attribute.Value;
                        answer.Add(prefs.Element(section));
                    }
                }
            }
            XElement reply = new XElement("response", new XAttribute("status", "1"), answer);
            StandInServer.Reply(response, 200, reply.ToString(SaveOptions.DisableFormatting), Encoding.ASCII);
        }

        /// <summary>
        /// Keeps each posted section for username, replacing the one kept before; favourite items
        /// are merged by id.
        /// </summary>
        private void SetUserPreferences(StandInRequest request, HttpListenerResponse response)
        {
            XElement set = XDocument.Parse(Encoding.UTF8.GetString(request.Body)).Root;
            string userName = (string)set.Attribute("username");
            XElement posted = set.Element("user_preferences");
            lock (_lock)
            {
                XElement prefs = Preferences(userName);
                if (prefs == null)
                    _preferences[userName] = prefs = new XElement("user_preferences", new XAttribute("name", userName));
                foreach (XElement section in posted.Elements())
                {
                    XElement kept = prefs.Element(section.Name);
                    if (section.Name == "favourites" && kept != null)
                    {
                        foreach (XElement item in section.Elements("item"))
                        {
                            kept.Elements("item").Where(i => (string)i.Attribute("id") == (string)item.Attribute("id")).Remove();
                            kept.Add(item);
                        }
                        continue;
                    }
                    if (kept != null)
                        kept.Remove();
                    prefs.Add(section);
                    if (section.Name == "apl")
                        prefs.SetAttributeValue("aplrefkey", (string)section.Attribute("key"));
                }
            }
            StandInServer.Reply(response, 200, "<response status=\"1\"/>", Encoding.ASCII);
        }

        /// <summary>The files of bphelper/ as a FileList, unless the client has the cache's bphelper version.</summary>
        private void BPHelperDownload(StandInRequest request, HttpListenerResponse response)
        {
            XElement bphelper = _cache.Descendants("bphelper").FirstOrDefault();
            string folder = System.IO.Path.Combine(_dataFolder, "bphelper");
            if (bphelper == null || (string)bphelper.Attribute("enabled") != "yes" || !Directory.Exists(folder))
            {
                StandInServer.Reply(response, 200, "bphelper-disabled", Encoding.ASCII);
                return;
            }
            string version = (string)bphelper.Attribute("version");
            if (request.Param("v") == version)
            {
                StandInServer.Reply(response, 200, "no-update-available", Encoding.ASCII);
                return;
            }
            XElement list = new XElement("FileList", new XAttribute("version", version),
                Directory.GetFiles(folder).Select(f => new XElement("file",
                    new XAttribute("name", System.IO.Path.GetFileName(f)), new XAttribute("target", "install"),
                    new XElement("data", Convert.ToBase64String(File.ReadAllBytes(f))))));
            StandInServer.Reply(response, 200, list.ToString(SaveOptions.DisableFormatting), Encoding.ASCII);
        }

        /// <summary>A file of resources/ by id=; empty when there is none.</summary>
        private void GetResource(StandInRequest request, HttpListenerResponse response)
        {
            string file = System.IO.Path.Combine(_dataFolder, "resources", System.IO.Path.GetFileName(request.Param("id")));
            StandInServer.Reply(response, 200, File.Exists(file) ? File.ReadAllBytes(file) : new byte[0]);
        }

        private XElement Preferences(string userName)
        {
            XElement prefs;
            return userName != null && _preferences.TryGetValue(userName, out prefs) ? prefs : null;
        }

        private static byte[] Zip(string entryName, byte[] data)
        {
            using (MemoryStream zip = new MemoryStream())
            {
                using (ZipArchive archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
                using (Stream entry = archive.CreateEntry(entryName).Open())
                    entry.Write(data, 0, data.Length);
                return zip.ToArray();
            }
        }
    }
}
