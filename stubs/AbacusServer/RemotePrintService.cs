// Stand-in for the Abacus server, which can't be had: the RemotePrint web services that the remote agent (005,
// MSCallHandler) calls under /AbacusWebServices/api/RemotePrint/. It answers from <data>/remoteprint.xml (zones,
// drivers, profiles, devices with their packages) and from what agents sent it: registered queues per machine,
// devices added by imports, uploaded drivers and profiles (kept in memory), web-console notifications and
// OneDrive sign-in codes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace AbacusServer
{
    public class RemotePrintService
    {
        private const string Route = "/AbacusWebServices/api/RemotePrint/";
        private static readonly ConditionalWeakTable<StandInServer, RemotePrintService> _services = new ConditionalWeakTable<StandInServer, RemotePrintService>();
        private readonly object _lock = new object();
        private readonly XElement _config;
        private readonly List<XElement> _drivers, _profiles, _devices;
        private string _repositoryPath;

        /// <summary>Queue names registered per machine name.</summary>
        public readonly Dictionary<string, HashSet<string>> RegisteredQueues = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>opcode|refid|data of each NotifyManager call.</summary>
        public readonly List<string> Notifications = new List<string>();
        /// <summary>Uploaded driver and profile files by their reference.</summary>
        public readonly Dictionary<string, byte[]> UploadedFiles = new Dictionary<string, byte[]>();
        /// <summary>The OneDrive sign-in code per state.</summary>
        public readonly Dictionary<string, string> OneDriveCodes = new Dictionary<string, string>();

        public RemotePrintService(string dataFolder)
        {
            string file = Path.Combine(dataFolder, "remoteprint.xml");
            _config = File.Exists(file) ? XElement.Load(file) : new XElement("remoteprint");
            _drivers = _config.Elements("driver").ToList();
            _profiles = _config.Elements("profile").ToList();
            _devices = _config.Elements("device").ToList();
        }

        /// <summary>The RemotePrint service of a running stand-in.</summary>
        public static RemotePrintService Of(StandInServer server)
        {
            RemotePrintService service;
            return _services.TryGetValue(server, out service) ? service : null;
        }

        public void Register(StandInServer server)
        {
            _services.Add(server, this);
            _repositoryPath = server.BaseAddress + "repository";
            Add(server, "NotifyManager", NotifyManager);
            Add(server, "UploadDriver", UploadDriver);
            Add(server, "UploadProfile", UploadProfile);
            Add(server, "GetDriverDetails", GetDriverDetails);
            Add(server, "GetDevicePackageDetails", GetDevicePackageDetails);
            Add(server, "GetRemoteConfiguration", GetRemoteConfiguration);
            Add(server, "RegisterRemoteDevices", r => RegisterQueues(r, true));
            Add(server, "UnRegisterRemoteDevices", r => RegisterQueues(r, false));
            Add(server, "AddRemoteDevice", AddRemoteDevice);
            Add(server, "GetZoneDetails", GetZoneDetails);
            Add(server, "ProcessOneDriveAuthCode", ProcessOneDriveAuthCode);
        }

        private void Add(StandInServer server, string call, Func<StandInRequest, XElement> handler)
        {
            server.AddRoute(Route + call, null, (request, response) =>
            {
                XElement answer;
                lock (_lock)
                    answer = handler(request);
                if (answer == null)
                    StandInServer.Reply(response, 404, "not found", Encoding.ASCII);
                else
                {
                    response.ContentType = "application/xml; charset=utf-8";
                    StandInServer.Reply(response, 200, answer.ToString(SaveOptions.DisableFormatting), new UTF8Encoding(false));
                }
            });
        }

        private XElement NotifyManager(StandInRequest request)
        {
            Dictionary<string, string> form = Form(request);
            Notifications.Add(Field(form, "opcode") + "|" + Field(form, "refid") + "|" + Field(form, "data"));
            return new XElement("notifymanagerresponse", new XElement("status", true));
        }

        private XElement ProcessOneDriveAuthCode(StandInRequest request)
        {
            Dictionary<string, string> form = Form(request);
            if (Field(form, "state").Length == 0 || Field(form, "code").Length == 0)
                return null;
            OneDriveCodes[Field(form, "state")] = Field(form, "code");
            return new XElement("processonedriveauthcoderesponse", new XElement("status", true));
        }

        private XElement UploadDriver(StandInRequest request)
        {
            Dictionary<string, byte[]> parts = Multipart(request);
            byte[] file;
            if (!parts.TryGetValue("file", out file) || string.IsNullOrEmpty(Text(parts, "DriverRefID")))
                return new XElement("uploaddriverresponse", new XElement("status", "3"), new XElement("message", "No driver file or reference."));
            string id = Guid.NewGuid().ToString();
            UploadedFiles[Text(parts, "DriverRefID")] = file;
            _drivers.Add(new XElement("driver", new XAttribute("id", id), new XAttribute("name", Text(parts, "Name")),
                new XAttribute("modelname", Text(parts, "Name")), new XAttribute("inffilename", Text(parts, "InfFileName")),
                new XAttribute("version", Text(parts, "DriverVersion")), new XAttribute("architecture", Text(parts, "DriverArchitecture")),
                new XAttribute("class", Text(parts, "DriverClass")), new XAttribute("reference", Text(parts, "DriverRefID")),
                new XAttribute("checksum", Md5(file))));
            return new XElement("uploaddriverresponse", new XElement("status", "2"), new XElement("driverid", id), new XElement("message", "Driver uploaded."));
        }

        private XElement UploadProfile(StandInRequest request)
        {
            Dictionary<string, byte[]> parts = Multipart(request);
            byte[] file;
            if (!parts.TryGetValue("file", out file) || Find(_drivers, Text(parts, "DriverId")) == null)
                return new XElement("uploadprofileresponse", new XElement("status", "3"), new XElement("message", "No profile file or unknown driver."));
            string id = Guid.NewGuid().ToString();
            UploadedFiles[Text(parts, "ProfileRefID")] = file;
            _profiles.Add(new XElement("profile", new XAttribute("id", id), new XAttribute("driverid", Text(parts, "DriverId")),
                new XAttribute("title", Text(parts, "Title")), new XAttribute("reference", Text(parts, "ProfileRefID")),
                new XAttribute("colorinfo", Text(parts, "ColorInfo")), new XAttribute("duplexinfo", Text(parts, "DuplexInfo")),
                new XAttribute("pageinfo", Text(parts, "PageInfo")), new XAttribute("resolutioninfo", Text(parts, "ResolutionInfo")),
                new XAttribute("comments", Text(parts, "Comments"))));
            return new XElement("uploadprofileresponse", new XElement("status", "2"), new XElement("driverprofileid", id), new XElement("message", "Profile uploaded."));
        }

        private XElement GetDriverDetails(StandInRequest request)
        {
            XElement driver = Find(_drivers, Body(request).Element("driverid").Value);
            return new XElement("getdriverdetailsresponse", driver == null ? null : DriverDetails("driverdetails", driver));
        }

        private XElement GetDevicePackageDetails(StandInRequest request)
        {
            string packageId = Body(request).Element("devicepackageid").Value;
            XElement device = _devices.FirstOrDefault(d => SameId((string)d.Attribute("package"), packageId));
            if (device == null)
                return null;
            XElement driver = Find(_drivers, (string)device.Attribute("driver"));
            XElement profile = Find(_profiles, (string)device.Attribute("profile"));
            return new XElement("remotedevicepackagedetailsresponse",
                new XElement("deviceinfo", DeviceFields(device)),
                driver == null ? null : DriverDetails("driverinfo", driver),
                profile == null ? null : ProfileDetails(profile),
                RepositoryServer(),
                new XElement("devicecacheversionautodeployon", CacheVersion + "-on"),
                new XElement("devicecacheversionautodeployoff", CacheVersion + "-off"));
        }

        /// <summary>
        /// Every device whose driver is known; NewRqCacheAvailable when the agent's cache version
        /// differs from the server's, which changes with each added device.
        /// </summary>
        private XElement GetRemoteConfiguration(StandInRequest request)
        {
            string existing = (string)Body(request).Element("existingrqcacheversion") ?? string.Empty;
            XElement answer = new XElement("getremoteconfigurationresponse",
                new XElement("newrqcacheavailable", existing != CacheVersion),
                new XElement("newrqcacheversion", CacheVersion),
                new XElement("newrqsyncversion", (string)_config.Attribute("syncversion")),
                new XElement("serversignature", (string)_config.Attribute("signature")),
                RepositoryServer());
            foreach (XElement device in _devices)
            {
                XElement driver = Find(_drivers, (string)device.Attribute("driver"));
                if (driver == null)
                    continue;
                XElement profile = Find(_profiles, (string)device.Attribute("profile"));
                answer.Add(new XElement("availabledevices",
                    new XElement("devicecacheversion", CacheVersion + "-" + (string)device.Attribute("id")),
                    new XElement("devicesyncversion", (string)_config.Attribute("syncversion")),
                    DeviceFields(device),
                    new XElement("devicepackageid", (string)device.Attribute("package")),
                    new XElement("autodeploy", (string)device.Attribute("autodeploy") ?? "0"),
                    new XElement("showinclientpage", (string)device.Attribute("showinclientpage") ?? "0"),
                    DriverDetails("driverinfo", driver),
                    profile == null ? null : ProfileDetails(profile)));
            }
            return answer;
        }

        private XElement RegisterQueues(StandInRequest request, bool register)
        {
            XElement details = Body(request).Element("remotedevicedetails");
            string machine = (string)details.Element("machinename") ?? string.Empty;
            HashSet<string> queues;
            if (!RegisteredQueues.TryGetValue(machine, out queues))
                RegisteredQueues[machine] = queues = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (XElement queue in details.Elements("queuelist"))
            {
                if (register)
                    queues.Add((string)queue.Element("queuename"));
                else
                    queues.Remove((string)queue.Element("queuename"));
            }
            return new XElement(register ? "registerremotedevicesresponse" : "unregisterremotedevicesresponse",
                new XElement("status", true), new XElement("message", string.Empty));
        }

        private XElement AddRemoteDevice(StandInRequest request)
        {
            XElement device = Body(request);
            string name = (string)device.Element("name");
            if (string.IsNullOrEmpty(name) || Find(_drivers, (string)device.Element("driverId")) == null)
                return new XElement("addremotedeviceresponse", new XElement("status", false), new XElement("message", "A name and a known driver are needed."));
            string id = Guid.NewGuid().ToString();
            _devices.Add(new XElement("device", new XAttribute("id", id), new XAttribute("package", Guid.NewGuid()), new XAttribute("name", name),
                new XAttribute("ipaddress", (string)device.Element("ipaddress") ?? ""), new XAttribute("porttype", (string)device.Element("porttype") ?? "None"),
                new XAttribute("portvalue", (string)device.Element("portvalue") ?? ""), new XAttribute("driver", (string)device.Element("driverId")),
                new XAttribute("profile", (string)device.Element("driverprofileId") ?? ""), new XAttribute("zone", (string)device.Element("zoneid") ?? ""),
                new XAttribute("autodeploy", "0"), new XAttribute("showinclientpage", "1"), new XAttribute("isdefault", "false")));
            return new XElement("addremotedeviceresponse", new XElement("status", true), new XElement("message", "Device added."), new XElement("deviceid", id));
        }

        private XElement GetZoneDetails(StandInRequest request)
        {
            return new XElement("getzonedetailsresponse",
                _config.Elements("zone").Select(z => new XElement("zonedetails",
                    new XElement("zoneid", (string)z.Attribute("id")),
                    z.Attribute("parent") == null ? null : new XElement("parentzoneid", (string)z.Attribute("parent")),
                    new XElement("name", (string)z.Attribute("name")),
                    new XElement("typr", (string)z.Attribute("type") ?? "None"))),
                new XElement("status", true), new XElement("message", string.Empty));
        }

        private string CacheVersion
        {
            get
            {
                int added = _devices.Count - _config.Elements("device").Count();
                return (string)_config.Attribute("cacheversion") + (added > 0 ? "." + added : string.Empty);
            }
        }

        private XElement RepositoryServer()
        {
            return new XElement("repositoryserver", new XAttribute("type", "WebApi"), new XAttribute("path", _repositoryPath),
                new XAttribute("username", ""), new XAttribute("passkey", ""), new XAttribute("buffersize", 65536));
        }

        private static object[] DeviceFields(XElement device)
        {
            return new object[]
            {
                new XElement("deviceid", (string)device.Attribute("id")),
                new XElement("name", (string)device.Attribute("name")),
                new XElement("ipaddress", (string)device.Attribute("ipaddress")),
                new XElement("porttype", (string)device.Attribute("porttype")),
                new XElement("portvalue", (string)device.Attribute("portvalue")),
                new XElement("isdefault", (string)device.Attribute("isdefault") ?? "false"),
                new XElement("isactive", true),
            };
        }

        private static XElement DriverDetails(string elementName, XElement driver)
        {
            return new XElement(elementName,
                new XElement("name", (string)driver.Attribute("name")),
                new XElement("modelname", (string)driver.Attribute("modelname")),
                new XElement("inffilename", (string)driver.Attribute("inffilename")),
                new XElement("driverversion", (string)driver.Attribute("version")),
                new XElement("driverarchitecture", (string)driver.Attribute("architecture")),
                new XElement("driverid", (string)driver.Attribute("id")),
                new XElement("driverreference", (string)driver.Attribute("reference")),
                new XElement("driverclass", (string)driver.Attribute("class")),
                new XElement("driverchecksum", (string)driver.Attribute("checksum")),
                new XElement("status", "Active"));
        }

        private static XElement ProfileDetails(XElement profile)
        {
            return new XElement("profileinfo",
                new XElement("title", (string)profile.Attribute("title")),
                new XElement("colorinfo", (string)profile.Attribute("colorinfo")),
                new XElement("pageinfo", (string)profile.Attribute("pageinfo")),
                new XElement("duplexinfo", (string)profile.Attribute("duplexinfo")),
                new XElement("resolutioninfo", (string)profile.Attribute("resolutioninfo")),
                new XElement("driverprofileid", (string)profile.Attribute("id")),
                new XElement("driverid", (string)profile.Attribute("driverid")),
                new XElement("comments", (string)profile.Attribute("comments")),
                new XElement("profilereference", (string)profile.Attribute("reference")),
                new XElement("status", "Active"));
        }

        private static XElement Find(List<XElement> items, string id)
        {
            return string.IsNullOrEmpty(id) ? null : items.FirstOrDefault(i => SameId((string)i.Attribute("id"), id));
        }

        private static bool SameId(string a, string b)
        {
            Guid x, y;
            return Guid.TryParse(a, out x) && Guid.TryParse(b, out y) && x == y;
        }

        private static XElement Body(StandInRequest request)
        {
            return XElement.Parse(Encoding.UTF8.GetString(request.Body));
        }

        /// <summary>The fields of an application/x-www-form-urlencoded body.</summary>
        private static Dictionary<string, string> Form(StandInRequest request)
        {
            Dictionary<string, string> form = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string pair in Encoding.UTF8.GetString(request.Body).Split('&'))
            {
                string[] nameValue = pair.Split(new[] { '=' }, 2);
                if (nameValue.Length == 2)
                    form[WebUtility.UrlDecode(nameValue[0])] = WebUtility.UrlDecode(nameValue[1]);
            }
            return form;
        }

        private static string Md5(byte[] data)
        {
            using (MD5 md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(data).Select(b => b.ToString("x2")));
        }

        private static string Field(Dictionary<string, string> form, string name)
        {
            string value;
            return form.TryGetValue(name, out value) ? value : string.Empty;
        }

        private static string Text(Dictionary<string, byte[]> parts, string name)
        {
            byte[] value;
            return parts.TryGetValue(name, out value) ? Encoding.UTF8.GetString(value) : string.Empty;
        }

        /// <summary>The parts of a multipart/form-data body by their field name.</summary>
        private static Dictionary<string, byte[]> Multipart(StandInRequest request)
        {
            Dictionary<string, byte[]> parts = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
            string contentType = request.Http.ContentType ?? string.Empty;
            int at = contentType.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
            if (at < 0)
                return parts;
            byte[] boundary = Encoding.ASCII.GetBytes("\r\n--" + contentType.Substring(at + 9).Trim('"'));
            byte[] body = Encoding.ASCII.GetBytes("\r\n").Concat(request.Body).ToArray();
            int start = IndexOf(body, boundary, 0);
            while (start >= 0)
            {
                int headersStart = start + boundary.Length + 2;
                int next = IndexOf(body, boundary, headersStart);
                int headersEnd = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), headersStart);
                if (next < 0 || headersEnd < 0 || headersEnd > next)
                    break;
                string headers = Encoding.UTF8.GetString(body, headersStart, headersEnd - headersStart);
                int name = headers.IndexOf("name=", StringComparison.OrdinalIgnoreCase);
                if (name >= 0)
                {
                    string field = headers.Substring(name + 5).Split(';', '\r')[0].Trim().Trim('"');
                    parts[field] = body.Skip(headersEnd + 4).Take(next - headersEnd - 4).ToArray();
                }
                start = next;
            }
            return parts;
        }

        private static int IndexOf(byte[] data, byte[] pattern, int from)
        {
            for (int i = from; i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j]) j++;
                if (j == pattern.Length)
                    return i;
            }
            return -1;
        }
    }
}
