/*
 * Converts between the agent's own data types and calls made through an MSCallHandler, which the
 * constructor builds from the given ServerInfo. The upload methods describe a file in a
 * string-to-string property dictionary and pass it on with the file path. The query methods copy
 * each response field by field into Remote.Data objects, copying nested sections only when the
 * server sent them. The registration methods describe this machine and its queues in a request
 * object. Exceptions are caught and logged in each method that wraps a handler call, and come back
 * as false, null or a fixed error message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices.ComTypes;
using Abacus.Remote.Data;
using Abacus.RemoteAgent.DTO;
using DalvoZa.Common;
using DalvoZa.LogManagement;
using System.Web;
using System.Linq;

namespace Abacus.RemoteAgent.Helper
{
    public class ApiCommunicator
    {
        private ServerInfo _serverInfo = null;
        /// <summary>
        /// Created once in the constructor and shared by every handler call below, so all requests
        /// from one communicator go through this single instance.
        /// </summary>
        private MSCallHandler _MSCallHandler = null;

        public ApiCommunicator(ServerInfo serverInfo)
        {
            _serverInfo = serverInfo;
            _MSCallHandler = new MSCallHandler(serverInfo);
        }

        /// <summary>
        /// Passes opcode, refid and the optional data straight to the handler. A thrown exception
        /// is logged and returned as false, so callers cannot tell a failed call from a handler
        /// that answered false.
        /// </summary>
        public bool NotifyManager(string opcode, string refid, string data = null)
        {
            try
            {
                return _MSCallHandler.NotifyManager(opcode, refid, data);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "ApiCommunicator.NotifyManager : Failed to notify WM");
                return false;
            }
        }

        /// <summary>
        /// The outputs are reset before the try block, so they hold an empty string and Guid.Empty
        /// if anything throws before the handler fills them. The handler receives the file path
        /// together with the property dictionary and sets errMessage and driverID itself.
        /// </summary>
        public bool UploadDriver(string sessionId, string DriverfilePath, DriverConfiguration configuration, RqmServiceCallingMode serviceCallingMode, out string errMessage, out Guid driverID)
        {
            errMessage = string.Empty;
            driverID = Guid.Empty;
            try
            {
                Dictionary<string, string> prop = new Dictionary<string, string>();
                // Only Length is read from this FileInfo, and reading it throws
                // FileNotFoundException for a missing file, which the catch turns into a false
                // result.
                var fInfo = new FileInfo(DriverfilePath);
                prop.Add("DriverRefID", sessionId);
                prop.Add("Name", configuration.ModelName);
                prop.Add("InfFileName", configuration.InfFileName);
                // DriverClassID is always sent as the literal "NA" on upload, whatever the
                // configuration holds.
                prop.Add("DriverClassID", "NA");
                prop.Add("DriverVersion", configuration.Version);
                // GetHashCode on an int-backed enum equals its numeric value, so enum settings
                // reach the server as numbers passed through AsString rather than as member names.
                prop.Add("DriverArchitecture", configuration.DriverArchitecture.GetHashCode().AsString());
                prop.Add("DriverClass", configuration.DriverClass.GetHashCode().AsString());
                prop.Add("FileSize", fInfo.Length.AsString());
                prop.Add("RqmServiceCallingMode", serviceCallingMode.GetHashCode().AsString());
                // DriverType is always reported as Full here; configuration.DriverType is not
                // consulted.
                prop.Add("DriverType", DriverType.Full.GetHashCode().AsString());

                return _MSCallHandler.UploadDriver(DriverfilePath, prop, out errMessage, out driverID);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "ApiCommunicator.UploadDriver : Failed to upload file. FileName: {0}", DriverfilePath);
                return false;
            }
        }

        /// <summary>
        /// profileId is preset to a new random Guid, and the handler call overwrites it. After a
        /// caught exception the method returns false together with that preset value.
        /// </summary>
        public bool UploadProfile(ProfileConfiguration profileConfiguration, RqmServiceCallingMode callingMode, out Guid profileId)
        {
            profileId = Guid.NewGuid();
            try
            {
                Dictionary<string, string> prop = new Dictionary<string, string>();
                var fInfo = new FileInfo(profileConfiguration.ProfileFilePath);
                prop.Add("RqmServiceCallingMode", callingMode.GetHashCode().AsString());
                prop.Add("DriverId", profileConfiguration.DriverId);
                // Title and Comments lose every CR and LF and are trimmed; a null value makes
                // SanitizeText throw, which the catch reports as false.
                prop.Add("Title", SanitizeText(profileConfiguration.Title));
                prop.Add("Comments", SanitizeText(profileConfiguration.Comments));
                prop.Add("ProfileRefID", profileConfiguration.SessionId);
                prop.Add("ColorInfo", profileConfiguration.ColorInfo);
                // PageInfo is capped at 20 characters: a 25-character value becomes its first 18
                // characters plus "..", which is 20 in total.
                prop.Add("PageInfo", SanetizeTextLength(profileConfiguration.PageInfo, 20));
                prop.Add("DuplexInfo", profileConfiguration.DuplexInfo);
                prop.Add("ResolutionInfo", profileConfiguration.ResolutionInfo);
                prop.Add("FileSize", fInfo.Length.AsString());

                return _MSCallHandler.UploadProfile(profileConfiguration.ProfileFilePath, prop, out profileId);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "ApiCommunicator.UploadProfile : Failed to upload file. FileName: {0}", profileConfiguration.ProfileFilePath);
                return false;
            }
        }
        public bool UploadRQMSpoolFile(string rqmJobStoreID, string SpoolfilePath, out string errMessage)
        {
            errMessage = string.Empty;
            try
            {
                Dictionary<string, string> prop = new Dictionary<string, string>();
                var fInfo = new FileInfo(SpoolfilePath);
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "ApiCommunicator.UploadDriver : Failed to upload file. FileName: {0}", SpoolfilePath);
                return false;
            }
        }

        /// <summary>
        /// Returns null when the call throws, when the response is null, or when the response has
        /// no DriverDetails. DriverType is set to Full locally instead of being read from the
        /// response.
        /// </summary>
        public DriverConfiguration GetDriverConfiguration(Guid driverID)
        {
            DriverConfiguration configuration = null;
            try
            {
                var response = _MSCallHandler.GetDriverDetails(driverID);
                if (response != null && response.DriverDetails != null)
                {
                    configuration = new DriverConfiguration();
                    configuration.DriverType = DriverType.Full;
                    configuration.InfFileName = response.DriverDetails.InfFileName;
                    configuration.DriverArchitecture = response.DriverDetails.DriverArchitecture;
                    configuration.DriverClass = response.DriverDetails.DriverClass;
                    configuration.ModelName = response.DriverDetails.ModelName;
                    configuration.Version = response.DriverDetails.DriverVersion;
                    configuration.DriverReference = response.DriverDetails.DriverReference;
                    configuration.DriverCheckSum = response.DriverDetails.DriverCheckSum;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "ApiCommunicator.GetDriverConfiguration : Failed to get driver configuration.");
            }

            return configuration;
        }

        /// <summary>
        /// A package object is created whenever any response arrives. DeviceInfo, DriverInfo,
        /// ProfileInfo and RepositoryServer are each filled only when the server sent that section,
        /// so any of them can be null on the returned package.
        /// </summary>
        public DevicePackageInfo GetDevicePackageDetails(Guid packageID, string username)
        {
            DevicePackageInfo package = null;
            try
            {
                var response = _MSCallHandler.GetDevicePackageDetails(packageID, username);
                if (response != null)
                {
                    package = new DevicePackageInfo();
                    package.DeviceCacheVersionAutoDeployOn = response.DeviceCacheVersionAutoDeployOn;
                    package.DeviceCacheVersionAutoDeployOff = response.DeviceCacheVersionAutoDeployOff;

                    if (response.DeviceInfo != null)
                    {
                        package.DeviceInfo = new Remote.Data.RqmDeviceInfo();
                        package.DeviceInfo.DeviceID = response.DeviceInfo.DeviceID;
                        package.DeviceInfo.Name = response.DeviceInfo.Name;
                        package.DeviceInfo.IPAddress = response.DeviceInfo.IPAddress;
                        package.DeviceInfo.PortType = response.DeviceInfo.PortType;
                        package.DeviceInfo.PortValue = response.DeviceInfo.PortValue;
                        package.DeviceInfo.EnableLPRByteCounting = response.DeviceInfo.EnableLPRByteCounting;
                        package.DeviceInfo.SNMPStatusEnabled = response.DeviceInfo.SNMPStatusEnabled;
                        package.DeviceInfo.SNMPCommunityName = response.DeviceInfo.SNMPCommunityName;
                        package.DeviceInfo.SNMPDeviceIndex = response.DeviceInfo.SNMPDeviceIndex;
                        package.DeviceInfo.IsDefault = response.DeviceInfo.IsDefault;
                        package.DeviceInfo.DeviceCertificateRef = response.DeviceInfo.DeviceCertificateRef;
                        package.DeviceInfo.CustomPortName = response.DeviceInfo.CustomPortName;
                    }

                    if (response.DriverInfo != null)
                    {
                        package.DriverInfo = new DriverInfo();
                        package.DriverInfo.DriverId = response.DriverInfo.DriverId;
                        package.DriverInfo.ModelName = response.DriverInfo.ModelName;
                        package.DriverInfo.InfFileName = response.DriverInfo.InfFileName;
                        package.DriverInfo.DriverClassID = response.DriverInfo.DriverClassID;
                        package.DriverInfo.DriverVersion = response.DriverInfo.DriverVersion;
                        package.DriverInfo.DriverArchitecture = response.DriverInfo.DriverArchitecture;
                        package.DriverInfo.DriverType = response.DriverInfo.DriverType;
                        package.DriverInfo.DriverReference = response.DriverInfo.DriverReference;
                        package.DriverInfo.DriverClass = response.DriverInfo.DriverClass;
                        package.DriverInfo.DriverCheckSum = response.DriverInfo.DriverCheckSum;
                        package.DriverInfo.Status = response.DriverInfo.Status;

                    }

                    if (response.ProfileInfo != null)
                    {
                        package.ProfileInfo = new ProfileInfo();
                        package.ProfileInfo.DriverProfileId = response.ProfileInfo.DriverProfileId;
                        package.ProfileInfo.Title = response.ProfileInfo.Title;
                        package.ProfileInfo.ColorInfo = response.ProfileInfo.ColorInfo;
                        package.ProfileInfo.PageInfo = response.ProfileInfo.PageInfo;
                        package.ProfileInfo.DuplexInfo = response.ProfileInfo.DuplexInfo;
                        package.ProfileInfo.ResolutionInfo = response.ProfileInfo.ResolutionInfo;
                        package.ProfileInfo.DriverId = response.ProfileInfo.DriverId;
                        package.ProfileInfo.Comments = response.ProfileInfo.Comments;
                        package.ProfileInfo.ProfileReference = response.ProfileInfo.ProfileReference;
                        package.ProfileInfo.Orientation = response.ProfileInfo.Orientation;
                        package.ProfileInfo.Status = response.ProfileInfo.Status;

                    }

                    // The repository credentials, PassKey included, are copied exactly as received
                    // and are not transformed here.
                    if (response.RepositoryServer != null)
                    {
                        package.RepositoryServer = new RepositoryServerInfo();
                        package.RepositoryServer.Type = response.RepositoryServer.Type;
                        package.RepositoryServer.Path = response.RepositoryServer.Path;
                        package.RepositoryServer.UserName = response.RepositoryServer.UserName;
                        package.RepositoryServer.PassKey = response.RepositoryServer.PassKey;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "ApiCommunicator.GetDevicePackageDetails : Failed to get device package info. packageID: {0}", packageID);
            }

            return package;
        }

        /// <summary>
        /// isForceSync is passed unchanged to the handler. The result is null when the response is
        /// null or when anything throws.
        /// </summary>
        public RemoteConfiguration GetRemoteConfiguration(bool isForceSync)
        {
            RemoteConfiguration config = null;
            try
            {
                var response = _MSCallHandler.GetRemoteConfiguration(isForceSync);
                if (response != null)
                {
                    // The cache and sync versions are logged before any copying, so the log shows
                    // what the server offered even if a later step fails.
                    LogHelper.LogInformation("MSCallhandler:GetDeviceConfiguration. Response received. CacheVersion : {0}, SyncVersion : {1}", response.NewRqCacheVersion, response.NewRqSyncVersion);
                    config = new RemoteConfiguration();
                    config.NewRqCacheAvailable = response.NewRqCacheAvailable;
                    config.NewRqCacheVersion = response.NewRqCacheVersion;
                    config.NewRqSyncVersion = response.NewRqSyncVersion;
                    config.ServerSignature = response.ServerSignature;

                    if (response.RepositoryServer != null)
                    {
                        config.RepositoryServer = new RepositoryServerInfo();
                        config.RepositoryServer.Type = response.RepositoryServer.Type;
                        config.RepositoryServer.Path = response.RepositoryServer.Path;
                        config.RepositoryServer.UserName = response.RepositoryServer.UserName;
                        config.RepositoryServer.PassKey = response.RepositoryServer.PassKey;
                    }

                    // When the server sends no device list, AvailableDevices is not assigned at
                    // all rather than being set to an empty list.
                    if (response.AvailableDevices != null)
                    {
                        config.AvailableDevices = new List<Remote.Data.AvailableDevice>();
                        foreach (var availableDevice in response.AvailableDevices)
                        {
                            var device = new Remote.Data.AvailableDevice();
                            // DeviceInfo is always created for each device, unlike DriverInfo and
                            // ProfileInfo, which can stay null.
                            device.DeviceInfo = new Remote.Data.RqmDeviceInfo();

                            device.DeviceCacheVersion = availableDevice.DeviceCacheVersion;
                            device.DeviceSyncVersion = availableDevice.DeviceSyncVersion;
                            // The server sends these flags as numbers, and only exactly 1 maps to
                            // true; 0, 2 or -1 all become false.
                            device.AutoDeploy = availableDevice.AutoDeploy == 1 ? true : false;
                            device.ShowInClientPage = availableDevice.ShowInClientPage == 1 ? true : false;


                            device.DeviceInfo.DeviceID = availableDevice.DeviceId;
                            device.DeviceInfo.Name = availableDevice.Name;
                            device.DeviceInfo.IPAddress = availableDevice.IPAddress;
                            device.DeviceInfo.PortType = availableDevice.PortType;
                            device.DeviceInfo.PortValue = availableDevice.PortValue;
                            device.DeviceInfo.EnableLPRByteCounting = availableDevice.EnableLPRByteCounting;
                            device.DeviceInfo.SNMPStatusEnabled = availableDevice.SNMPStatusEnabled;
                            device.DeviceInfo.SNMPCommunityName = availableDevice.SNMPCommunityName;
                            device.DeviceInfo.SNMPDeviceIndex = availableDevice.SNMPDeviceIndex;
                            device.DeviceInfo.IsDefault = availableDevice.IsDefault;
                            device.DeviceInfo.DeviceCertificateRef = availableDevice.DeviceCertificateRef;
                            device.DeviceInfo.CustomPortName = availableDevice.CustomPortName;

                            // Like ProfileInfo below, DriverInfo is copied only if the server sent
                            // it, so device.DriverInfo may be null.
                            if (availableDevice.DriverInfo != null)
                            {
                                device.DriverInfo = new Remote.Data.DriverInfo();
                                device.DriverInfo.DriverId = availableDevice.DriverInfo.DriverId;
                                device.DriverInfo.ModelName = availableDevice.DriverInfo.ModelName;
                                device.DriverInfo.InfFileName = availableDevice.DriverInfo.InfFileName;
                                device.DriverInfo.DriverClassID = availableDevice.DriverInfo.DriverClassID;
                                device.DriverInfo.DriverVersion = availableDevice.DriverInfo.DriverVersion;
                                device.DriverInfo.DriverArchitecture = availableDevice.DriverInfo.DriverArchitecture;
                                device.DriverInfo.DriverType = availableDevice.DriverInfo.DriverType;
                                device.DriverInfo.DriverReference = availableDevice.DriverInfo.DriverReference;
                                device.DriverInfo.DriverClass = availableDevice.DriverInfo.DriverClass;
                                device.DriverInfo.Status = availableDevice.DriverInfo.Status;
                            }

                            if (availableDevice.ProfileInfo != null)
                            {
                                device.ProfileInfo = new Remote.Data.ProfileInfo();
                                device.ProfileInfo.DriverProfileId = availableDevice.ProfileInfo.DriverProfileId;
                                device.ProfileInfo.Title = availableDevice.ProfileInfo.Title;
                                device.ProfileInfo.ColorInfo = availableDevice.ProfileInfo.ColorInfo;
                                device.ProfileInfo.PageInfo = availableDevice.ProfileInfo.PageInfo;
                                device.ProfileInfo.DuplexInfo = availableDevice.ProfileInfo.DuplexInfo;
                                device.ProfileInfo.ResolutionInfo = availableDevice.ProfileInfo.ResolutionInfo;
                                device.ProfileInfo.DriverId = availableDevice.ProfileInfo.DriverId;
                                device.ProfileInfo.Comments = availableDevice.ProfileInfo.Comments;
                                device.ProfileInfo.ProfileReference = availableDevice.ProfileInfo.ProfileReference;
                                device.ProfileInfo.Orientation = availableDevice.ProfileInfo.Orientation;
                                device.ProfileInfo.Status = availableDevice.ProfileInfo.Status;
                            }

                            config.AvailableDevices.Add(device);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "ApiCommunicator.GetRemoteConfiguration : Failed to get remote configuration.");
                // config may already hold a partly built object when an exception interrupts the
                // copying, so it is reset here so that callers never receive half-filled data.
                config = null;
            }
            return config;
        }

        /// <summary>
        /// Registers each queue name as a Client queue under this machine's host name, IPv4 address
        /// and agent version, with an empty user name. The result is the server's Status, or false
        /// when there is no response or something throws. A null list or a null entry throws inside
        /// the loop and fails the whole registration.
        /// </summary>
        public bool RegisterRemoteDevices(List<string> queueNames)
        {
            bool isSuccess = false;
            try
            {
                // This CommonHelper is used only for the version string, which is empty when the
                // entry assembly's version cannot be read.
                var common = new CommonHelper();
                var request = new RegisterRemoteDevicesRequest();
                request.RemoteDeviceDetails = new RemoteDeviceDetails();
                request.RemoteDeviceDetails.MachineName = WinUtility.GetHostName();
                request.RemoteDeviceDetails.MachineIP = WinUtility.GetIPV4();
                request.RemoteDeviceDetails.AgentVersion = common.GetApplicationVersion;
                request.RemoteDeviceDetails.UserName = "";
                request.RemoteDeviceDetails.QueueList = new List<QueueInfo>();

                foreach (var queueName in queueNames)
                {
                    var queue = new QueueInfo();
                    queue.QueueType = RQMPrinterType.Client;
                    // Surrounding whitespace is trimmed, so " Printer1 " is registered as
                    // "Printer1", while the log lines below show the untrimmed names.
                    queue.QueueName = queueName.ToString().Trim();
                    request.RemoteDeviceDetails.QueueList.Add(queue);
                }

                var response = _MSCallHandler.RegisterRemoteDevices(request);
                if (response != null)
                {
                    isSuccess = response.Status;
                    if (isSuccess)
                        LogHelper.LogInformation("ApiCommunicator.RegisterRemoteDevices : Devices registered successfully. DeviceList :{0}", string.Join(",", queueNames));
                    else
                        LogHelper.LogError("ApiCommunicator.RegisterRemoteDevices : Failed to register devices. Msg : {0}, DeviceList :{1} ", response.Message, string.Join(",", queueNames));
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "ApiCommunicator.RegisterRemoteDevices : Failed to register devices.");
            }
            return isSuccess;
        }

        /// <summary>
        /// Sends the same machine and queue description as RegisterRemoteDevices. Success here
        /// means only that a non-null response arrived; response.Status is written to the log but
        /// does not decide the return value.
        /// </summary>
        public bool UnRegisterRemoteDevices(List<string> queueNames)
        {
            bool isSuccess = false;
            try
            {
                var common = new CommonHelper();
                var request = new UnRegisterRemoteDevicesRequest();
                request.RemoteDeviceDetails = new RemoteDeviceDetails();
                request.RemoteDeviceDetails.MachineName = WinUtility.GetHostName();
                request.RemoteDeviceDetails.MachineIP = WinUtility.GetIPV4();
                request.RemoteDeviceDetails.AgentVersion = common.GetApplicationVersion;
                request.RemoteDeviceDetails.UserName = "";
                request.RemoteDeviceDetails.QueueList = new List<QueueInfo>();

                foreach (var queueName in queueNames)
                {
                    var queue = new QueueInfo();
                    queue.QueueType = RQMPrinterType.Client;
                    queue.QueueName = queueName.ToString().Trim();
                    request.RemoteDeviceDetails.QueueList.Add(queue);
                }

                var response = _MSCallHandler.UnRegisterRemoteDevices(request);
                if (response != null)
                {
                    isSuccess = true;
                    LogHelper.LogInformation("ApiCommunicator.RegisterRemoteDevices : Devices unregistered successfully. DeviceList :{0}, Status:{1}", string.Join(",", queueNames), response.Status);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "ApiCommunicator.RegisterRemoteDevices : Failed to unregister devices.");
            }
            return isSuccess;
        }

        /// <summary>
        /// The caller's request is sent as is. Success comes from response.Status, and deviceId is
        /// set only when the response carries one, so a true result can still come with Guid.Empty.
        /// errMessage takes the server's message even on success and falls back to fixed texts when
        /// there is no response or a call throws.
        /// </summary>
        public bool AddRemoteDevice(AddRemoteDeviceRequest request, out Guid deviceId, out string errMessage)
        {
            errMessage = string.Empty;
            deviceId = Guid.Empty;
            bool isSuccess = false;
            try
            {
                var response = _MSCallHandler.AddRemoteDevice(request);
                if (response != null)
                {
                    isSuccess = response.Status;
                    if (response.DeviceID.HasValue)
                        deviceId = response.DeviceID.Value;

                    errMessage = response.Message;
                }
                else
                    errMessage = "Failed to add remote device unknown error";
            }
            catch (Exception ex)
            {
                errMessage = "Failed to add remote device";
                LogHelper.LogException(ex, "ApiCommunicator.AddRemoteDevice : Failed to add remote device.");

            }
            return isSuccess;
        }

        /// <summary>
        /// Returns null when the call throws before the list exists, when the response is null, or
        /// when its Status is false. Otherwise the list holds one ZoneInfo per returned zone, with
        /// ID, parent, name and type copied.
        /// </summary>
        public List<Remote.Data.ZoneInfo> GetZoneDetails()
        {
            List<Remote.Data.ZoneInfo> zoneDetails = null;
            try
            {
                var response = _MSCallHandler.GeZoneDetails();
                if (response != null && response.Status)
                {
                    // The list is assigned before the loop, so if enumerating ZoneDetails throws,
                    // for example because it is null, the caught exception leaves the empty or
                    // partly filled list as the result instead of null.
                    zoneDetails = new List<Remote.Data.ZoneInfo>();
                    foreach (var entry in response.ZoneDetails)
                    { zoneDetails.Add(new Remote.Data.ZoneInfo() { ZoneId = entry.ZoneID, ParentZoneId = entry.ParentZoneId, Name = entry.Name, ZoneType = entry.Type }); }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "ApiCommunicator.GetZoneDetails : Failed to get zone details.");
            }
            return zoneDetails;
        }
        /// <summary>
        /// Removes every LF and CR wherever they occur, then trims the ends: "a\r\nb " becomes
        /// "ab". A null argument throws NullReferenceException.
        /// </summary>
        public string SanitizeText(string text)
        {
            return text.Replace("\n", "").Replace("\r", "").Trim();
        }
        /// <summary>
        /// Null, empty, and values of at most length characters are returned unchanged, with null
        /// staying null. A longer value keeps length - 2 characters and gets "..": with length 20,
        /// a 21-character value becomes 18 characters plus "..". length must be at least 2, or
        /// Substring throws for longer inputs.
        /// </summary>
        static string SanetizeTextLength(string inputText, int length)
        {

            string outputText = string.Empty;
            if (!string.IsNullOrEmpty(inputText) && inputText.Length > length)
                outputText = inputText.Substring(0, length - 2) + "..";
            else
                outputText = inputText;
            return outputText;
        }
    }
}
