using Abacus.Remote.Data;
using Abacus.RemoteAgent.DTO;
using Abacus.RemoteAgent.Helper;
using DalvoZa.Common;
using DalvoZa.LogManagement;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Principal;
using System.Text;

namespace Abacus.RemoteAgent
{
    /// <summary>
    /// The agent's client of the Abacus web services: {http|https}://{server}:{port}/AbacusWebServices/api/RemotePrint/{call}.
    /// Requests and answers are XML (the DTO classes); uploads are multipart forms of the file and
    /// its properties. A failed call throws; ApiCommunicator catches.
    /// </summary>
    public class MSCallHandler
    {
        private const string _RemotePrintApi = "AbacusWebServices/api/RemotePrint/";
        private readonly ServerInfo _serverInfo;

        public MSCallHandler(ServerInfo serverInfo)
        {
            _serverInfo = serverInfo;
        }

        /// <summary>
        /// Tells the web console that the agent finished the job it started (opcode) for refid.
        /// </summary>
        public bool NotifyManager(string opcode, string refid, string data)
        {
            return Post("NotifyManager", new FormUrlEncodedContent(new Dictionary<string, string>
                { { "opcode", opcode ?? "" }, { "refid", refid ?? "" }, { "data", data ?? "" } })) != null;
        }

        public bool UploadDriver(string filePath, Dictionary<string, string> properties, out string errMessage, out Guid driverId)
        {
            UploadDriverResponse response = Upload("UploadDriver", filePath, properties).FromXMLToObject<UploadDriverResponse>();
            errMessage = response == null ? "No answer from the server" : response.Message;
            driverId = response == null ? Guid.Empty : response.DriverId.AsGuid();
            return response != null && response.Status == MultipartFileStatus.Success;
        }

        public bool UploadProfile(string filePath, Dictionary<string, string> properties, out Guid profileId)
        {
            UploadProfileResponse response = Upload("UploadProfile", filePath, properties).FromXMLToObject<UploadProfileResponse>();
            profileId = response == null ? Guid.Empty : response.DriverProfileId;
            return response != null && response.Status == MultipartFileStatus.Success;
        }

        public GetDriverDetailsResponse GetDriverDetails(Guid driverId)
        {
            return PostXml<DriverDetailsRequest, GetDriverDetailsResponse>("GetDriverDetails", new DriverDetailsRequest { DriverId = driverId });
        }

        public RemoteDevicePackageDetailsResponse GetDevicePackageDetails(Guid packageId, string userName)
        {
            return PostXml<RemoteDevicePackageDetailsRequest, RemoteDevicePackageDetailsResponse>("GetDevicePackageDetails",
                new RemoteDevicePackageDetailsRequest { DevicePackageId = packageId, UserName = userName });
        }

        /// <summary>
        /// The devices assigned to the logged-on user. Unless forced, the request carries the cache
        /// version this machine holds, so the server says whether a newer one exists.
        /// </summary>
        public RemoteConfigurationResponse GetRemoteConfiguration(bool isForceSync)
        {
            DeviceCacheConfig cache = isForceSync ? null : new DeviceCacheConfigHelper().GetDeviceCacheConfig();
            string machineIP = WinUtility.GetIPV4();
            RemoteConfigurationRequest request = new RemoteConfigurationRequest
            {
                UserName = WinUtility.GetCurrentLogedOnUser(),
                MachineName = WinUtility.GetHostName(),
                MachineIP = machineIP,
                OsInfo = WinUtility.GetOSInfo(),
                UserFqdn = WindowsIdentity.GetCurrent().Name,
                SubNet = WinUtility.GetSubnetMask(machineIP),
                ExistingRqCacheVersion = cache == null ? string.Empty : cache.RQMCacheVersion,
                ServerSignature = cache == null ? string.Empty : cache.ServerSignature,
            };
            return PostXml<RemoteConfigurationRequest, RemoteConfigurationResponse>("GetRemoteConfiguration", request);
        }

        public RegisterRemoteDevicesResponse RegisterRemoteDevices(RegisterRemoteDevicesRequest request)
        {
            return PostXml<RegisterRemoteDevicesRequest, RegisterRemoteDevicesResponse>("RegisterRemoteDevices", request);
        }

        public UnRegisterRemoteDevicesResponse UnRegisterRemoteDevices(UnRegisterRemoteDevicesRequest request)
        {
            return PostXml<UnRegisterRemoteDevicesRequest, UnRegisterRemoteDevicesResponse>("UnRegisterRemoteDevices", request);
        }

        public AddRemoteDeviceResponse AddRemoteDevice(AddRemoteDeviceRequest request)
        {
            return PostXml<AddRemoteDeviceRequest, AddRemoteDeviceResponse>("AddRemoteDevice", request);
        }

        public GetZoneDetailsResponse GeZoneDetails()
        {
            return Post("GetZoneDetails", new StringContent(string.Empty)).FromXMLToObject<GetZoneDetailsResponse>();
        }

        /// <summary>
        /// Hands the OneDrive sign-in answer (the state and code the browser brought back to the
        /// agent's callback address) to the server, which keeps the access for the user.
        /// </summary>
        public bool ProcessOneDriveAuthCode(string state, string code, string redirectUri)
        {
            try
            {
                return Post("ProcessOneDriveAuthCode", new FormUrlEncodedContent(new Dictionary<string, string>
                    { { "state", state ?? "" }, { "code", code ?? "" }, { "redirecturi", redirectUri ?? "" } })) != null;
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "MSCallHandler.ProcessOneDriveAuthCode failed.");
                return false;
            }
        }

        private V PostXml<T, V>(string call, T request)
        {
            return Post(call, new StringContent(request.ToXml(), Encoding.UTF8, "application/xml")).FromXMLToObject<V>();
        }

        private string Upload(string call, string filePath, Dictionary<string, string> properties)
        {
            using (MultipartFormDataContent content = new MultipartFormDataContent())
            using (FileStream file = File.OpenRead(filePath))
            {
                foreach (KeyValuePair<string, string> property in properties)
                    content.Add(new StringContent(property.Value ?? string.Empty), property.Key);
                StreamContent fileContent = new StreamContent(file);
                fileContent.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
                content.Add(fileContent, "file", Path.GetFileName(filePath));
                return Post(call, content);
            }
        }

        /// <summary>
        /// The answer's text; null when the server answered with an error status.
        /// </summary>
        private string Post(string call, HttpContent content)
        {
            string baseUrl = string.Format("{0}://{1}:{2}/", _serverInfo.UseSSL ? "https" : "http", _serverInfo.ServerAddress, _serverInfo.Port);
            using (HttpClient client = new HttpClient())
            {
                client.BaseAddress = new Uri(baseUrl);
                client.Timeout = TimeSpan.FromMinutes(10);
                using (HttpResponseMessage response = client.PostAsync(_RemotePrintApi + call, content).Result)
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        LogHelper.LogError("MSCallHandler : Web service call '{0}' failed. Response CODE:{1}", call, response.StatusCode);
                        return null;
                    }
                    return response.Content.ReadAsStringAsync().Result;
                }
            }
        }
    }
}
