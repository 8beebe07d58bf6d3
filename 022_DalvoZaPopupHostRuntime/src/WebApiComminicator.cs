/*
 * Talks to the DalvoZa web service for the popup runtime. A static constructor builds one shared
 * ApiFilter whose BaseUrl comes from app settings and program settings, and calls that take a
 * filter copy it in before posting to an api/PopupEx or api/RemotePrint route. GetPlugins,
 * AuthenticateAbacusUser and the workstation calls use base-class posting helpers, clear a shown
 * failure on success, and on failure log, pick a tray notification and rethrow. The shared
 * alreadyDisplayCommunicationError flag links these paths, so the failure notification appears
 * once per outage and a recovery notification once when it ends. GetPopupConfiguration and
 * GetPopupcacheLite post XML themselves and rebuild multipart responses chunk by chunk with
 * CombineBytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using HttpMultipartParser;
using Abacus.ServiceApi.Helpers;
using Abacus.ServiceApi.Helpers.Popup;
using DalvoZa.Business.Entity;
using DalvoZa.Business.Entity.AB;
using DalvoZa.Business.Entity.AM;
using DalvoZa.Business.Entity.WM;
using DalvoZa.Common;
using DalvoZa.LogManagement;
using DalvoZa.Popup.Data;
using DalvoZa.Popup.Host.Runtime.WebApi;
using DalvoZa.Popup.Host.Runtime.WebApi.DTO;
using System.IO.Compression;
using System.Configuration;
using RR = DalvoZa.Popup.Host.Runtime.resources.Locale.Resources;

namespace DalvoZa.Popup.Host.Runtime
{
    /// <summary>
    /// Every member declared here is static, so the fields below are process-wide and shared by all
    /// callers.
    /// </summary>
    public class WebApiComminicator : BaseApiCommunicator
    {
        /// <summary>
        /// Built once by the static constructor and attached to each outgoing filter, so every
        /// request carries the same BaseUrl.
        /// </summary>
        private static ApiFilter apiFilter = null;
        /// <summary>
        /// Kept separately so GetPopupcacheLite can build a URL for another server under the same
        /// virtual directory.
        /// </summary>
        private static string WS_VirtualDir = string.Empty;
        private static AccountsEntity accountInfo = null;
        /// <summary>
        /// True while a communication failure is being shown; the failure paths set it and only
        /// ResetOnSucessfullCommunication clears it.
        /// </summary>
        private static bool alreadyDisplayCommunicationError = false;

        #region Popup Configuration Multipart names
        /// <summary>
        /// Compared with each multipart part's file name, not its field name, in
        /// RequestPopupConfigAsync; CacheData is also used by GetPopupcacheLite.
        /// </summary>
        private const string popupConfigMultipartkey_RuntimeConfiguration = "RuntimeConfiguration";
        private const string popupConfigMultipartkey_CacheConfigurationn = "CacheConfiguration";
        private const string popupConfigMultipartkey_CacheData = "CacheData";
        private const string popupConfigMultipartkey_AdditionalSettings = "AdditionalSettings";
        private const string popupConfigMultipartkey_NotificationData = "NotificationData";
        #endregion Popup Configuration Multipart names

        #region constructor
        /// <summary>
        /// Runs once before first use. A failure while reading settings is only logged, so type
        /// initialization still succeeds and apiFilter keeps whatever was assigned before the
        /// failure.
        /// </summary>
        static WebApiComminicator()
        {
            try
            {
                BuildCommonApiFilter();
            }
            catch (System.Exception x)
            {
                LogHelper.LogException(x, "Exception in \"{0}\" method \"{1}\"", "Runtime WebApiCommunicator", "WebApiComminicator Constructor");
                // Dont throw Exception.
            }
        }
        #endregion

        #region --public methods--
        /// <summary>
        /// Returns the HTTP status. Unused means no status arrived, for example because
        /// RequestPopupConfigAsync swallowed an exception. A 200 clears a shown failure; any other
        /// value, Unused included, raises the failure notification. Exceptions here are logged and
        /// never rethrown.
        /// </summary>
        public static System.Net.HttpStatusCode GetPopupConfiguration(GetPopupConfigurationFilter filter, out GetPopupConfigurationExResponse response, out HttpResponseHeaders responseHeaders)
        {
            response = null;
            HttpStatusCode statusCode = HttpStatusCode.Unused;
            responseHeaders = null;

            try
            {
                // A null filter throws here. The catch below takes it, so the caller gets Unused
                // and no notification is shown.
                filter.ApiFilterRequest = apiFilter;

                response = RequestPopupConfigAsync(filter, out statusCode, out responseHeaders);
                if (statusCode == HttpStatusCode.OK)
                    ResetOnSucessfullCommunication();
                else
                    ShowServerConnectionFailedNotification();
            }
            catch (System.Exception x)
            {
                LogHelper.LogError("Exception in \"{0}\" method \"{1}\" errorMsg \"{2}\"", "Runtime WebApiCommunicator", "GetPopupConfiguration", x.Message);
            }
            return statusCode;
        }

        /// <summary>
        /// This method gets the installed plugins based on resource type and plugin id passed in
        /// </summary>
        /// <param name="resourceType">Specify enum <typeparamref name="GetResourceType"/> and specify <see cref="DalvoZa.Common.GetResourceType"/> result
        /// mode to be returned only the plugin in the result.</param>
        /// <param name="pluginID">Pass in <paramref name="pluginID"/> as string to be filtered from backend</param>
        /// <returns>The result list from backend is <typeparamref name="GetPluginsResponse"/></returns>
        public static GetPluginsResponse GetPlugins(GetResourceType resourceType, string pluginID)
        {

            try
            {
                GetPluginsFilters filter = new GetPluginsFilters(resourceType, pluginID);
                filter.ApiFilterRequest = apiFilter;
                // Blocks until the base helper returns. Any exception goes to the catch, where
                // HandleCommunicationError picks the notification and throw; rethrows the original
                // exception with its stack.
                GetPluginsResponse result = PostDataAsync<GetPluginsFilters, GetPluginsResponse>(apiFilter.BaseUrl,
                    "api/PopupEX/GetPlugins", filter);
                ResetOnSucessfullCommunication();
                return result;
            }
            catch (System.Exception x)
            {
                LogHelper.LogException(x, "Exception in \"{0}\" method \"{1}\"", "Runtime WebApiCommunicator", "GetPlugins");
                HandleCommunicationError(x);
                throw;
            }
        }

        /// <summary>
        /// Authenticates an abacus user.
        /// </summary>
        /// <param name="mode">The authntication mode.</param>
        /// <param name="UserNameOrEmailId">Username or email id.</param>
        /// <param name="passwordOrPin">Password or pin</param>
        /// <returns>Authenticated user object(<seealso cref="DalvoZa.Business.Entity.AM.UsersEntity"/></returns>
        public static DalvoZa.Business.Entity.AM.UsersEntity AuthenticateAbacusUser(string mode, 
            string UserNameOrEmailId, string passwordOrPin)
        {
            try
            {
                // The mode and credentials travel inside the filter together with the shared
                // ApiFilter.
                AuthenticateUserFilters filter = new AuthenticateUserFilters(mode, UserNameOrEmailId, passwordOrPin);
                filter.ApiFilterRequest = apiFilter;

                UsersEntity result = PostDataAsync<AuthenticateUserFilters, UsersEntity>(apiFilter.BaseUrl,
                    "api/PopupEx/AuthenticateUser", filter);
                ResetOnSucessfullCommunication();
                return result;
            }
            catch (System.Exception x)
            {
                LogHelper.LogException(x, "Exception in \"{0}\" method \"{1}\"", "Runtime WebApiCommunicator", "AuthenticateAbacusUser");
                HandleCommunicationError(x);
                throw;
            }
        }

        public static bool RegisterWorkstation(WorkstationsEntity workStationInfo)
        {

            try
            {
                bool result = false; 
                RegisterWorkstationFilters filter = new RegisterWorkstationFilters(workStationInfo);
                // Only registration sends OS details; UnRegisterWorkstation posts the same filter
                // type without them.
                filter.OSInfoDetail = WinUtility.GetOSInfo();
                filter.ApiFilterRequest = apiFilter;

                var response = PostDataAsync<RegisterWorkstationFilters, string>(apiFilter.BaseUrl,
                    "api/PopupEx/RegisterWorkstation", filter);
                // A null or empty reply leaves the result false. Otherwise the text goes to
                // Extensions.AsBool with false as the fallback.
                if (!string.IsNullOrEmpty(response))
                {
                    result = Extensions.AsBool(response, false);
                }
                ResetOnSucessfullCommunication();
                return result;
            }
            catch (System.Exception x)
            {
                LogHelper.LogException(x, "Exception in \"{0}\" method \"{1}\"", "Runtime WebApiCommunicator", "RegisterWorkstation");
                HandleCommunicationError(x);
                throw;
            }
        }

        public static bool UnRegisterWorkstation(WorkstationsEntity workStationInfo)
        {

            try
            {
                bool result = false;
                RegisterWorkstationFilters filter = new RegisterWorkstationFilters(workStationInfo);
                filter.ApiFilterRequest = apiFilter;

                var response = PostDataAsync<RegisterWorkstationFilters, string>(apiFilter.BaseUrl,
                    "api/PopupEx/UnRegisterWorkstation", filter);
                // Same reply handling as RegisterWorkstation: a null or empty reply gives false.
                if (!string.IsNullOrEmpty(response))
                {
                    result = Extensions.AsBool(response, false);
                }
                ResetOnSucessfullCommunication();
                return result;
            }
            catch (System.Exception x)
            {
                LogHelper.LogException(x, "Exception in \"{0}\" method \"{1}\"", "Runtime WebApiCommunicator", "UnRegisterWorkstation");
                HandleCommunicationError(x);
                throw;
            }
        }

        public static bool DownloadRemoteAgentAPE(string destFilepath)
        {

            try
            {
                // The boolean comes straight from GetFileAsync. Unlike the posting calls, success
                // here does not clear the failure flag.
                return GetFileAsync(apiFilter.BaseUrl, "api/PopupEx/DownloadRemoteAgentAPE", destFilepath);
            }
            catch (System.Exception x)
            {
                LogHelper.LogException(x, "Exception in \"{0}\" method \"{1}\"", "Runtime WebApiCommunicator", "DownloadRemoteAgentAPE");
                HandleCommunicationError(x);
                throw;
            }
        }

        /// <summary>
        /// Never throws. Any failure, such as a null queueNames list or a null entry in it, is
        /// logged and returns false. The notification flag is left untouched.
        /// </summary>
        public static bool RegisterRemoteDevices(List<string> queueNames, string remoteAgentVersion)
        {
            bool isSuccess = false;
            try
            {
                // Only WSUser is read from this workstation entity; machine name and IPv4 come
                // from WinUtility.
                WorkstationsEntity workStationInfo = WorkstationsEntity.CreateNewInstance(true);
                RegisterRemoteDevicesRequest request = new RegisterRemoteDevicesRequest();
                request.RemoteDeviceDetails = new RemoteDeviceDetails();
                request.RemoteDeviceDetails.MachineName = WinUtility.GetHostName(false);
                request.RemoteDeviceDetails.MachineIP = WinUtility.GetIPV4(true);
                request.RemoteDeviceDetails.AgentVersion = remoteAgentVersion;
                request.RemoteDeviceDetails.UserName = workStationInfo.WSUser;
                request.RemoteDeviceDetails.QueueList = new List<QueueInfo>();
            
                // Each name becomes a Libtiff queue with surrounding whitespace trimmed, so " Q1 "
                // is sent as "Q1". An empty list sends a device with no queues.
                foreach (var queueName in queueNames)
                {
                    QueueInfo newQueue = new QueueInfo();
                    newQueue.QueueType = RQMPrinterType.Libtiff;
                    newQueue.QueueName = queueName.ToString().Trim();
                    request.RemoteDeviceDetails.QueueList.Add(newQueue);
                }

                // Sent as an XML object to the RemotePrint route. A null response keeps false;
                // otherwise the server's Status is returned.
                var response = PostXmlObjectAsync<RegisterRemoteDevicesRequest, RegisterRemoteDevicesResponse>(apiFilter.BaseUrl,
                    "api/RemotePrint/RegisterRemoteDevices", request);

                if (response != null)
                {
                    isSuccess = response.Status;
                }

            }
            catch (System.Exception x)
            {
                LogHelper.LogException(x, "Exception in \"{0}\" method \"{1}\"", "Runtime WebApiCommunicator", "RegisterRemoteDevices");
            }
            return isSuccess;
        }
        #endregion /*public methods*/

        #region Private and protected methods

        private static void BuildCommonApiFilter()
        {
            apiFilter = new ApiFilter();
            // Check for Webservice virtual directory in you app.config.
            WS_VirtualDir = ConfigurationManager.AppSettings["WebServiceVirtualDirectory"] ?? "AbacusWebServices";
            // The trailing slash matters. HttpClient resolves relative routes such as
            // "api/PopupEx/..." against BaseAddress, and without the slash the virtual directory
            // segment would be replaced.
            apiFilter.BaseUrl = string.Format(@"{0}://{1}:{2}/{3}/",
                    Program.Instance.CurrentMellaTiaSettings.UseSSL?"https":"http",
                   Program.Instance.CurrentMellaTiaSettings.ServerAddress,
                    Program.Instance.CurrentMellaTiaSettings.ServerPort,
                   WS_VirtualDir.Trim().Trim(new char[] { '/' }));
        }

        /// <summary>
        /// With no inner exception, the message text decides the notification. With an inner
        /// exception, the whole inner chain is searched for socket errors.
        /// </summary>
        private static void HandleCommunicationError(Exception aggregateEx)
        {
            Exception ex = aggregateEx.InnerException;
            if (ex == null && aggregateEx != null)
            {
                // An "Unauthorized" message always forces the account-change tooltip and restarts
                // the runtime host, whatever the flag holds, and it does not set the flag.
                if (aggregateEx != null && aggregateEx.Message == "Unauthorized")
                {
                    NotifyIconMessageArgs args = new NotifyIconMessageArgs();
                    args.Title = RR.text_CommunicationError;
                    args.NotificationType = NotifyMessageType.ToolTip;
                    args.ForceMessage = true;
                    args.Severity = MessageSeverity.Error;
                    args.Message = RR.text_AccountChange;
                    args.IconName = "app_icon_failed.ico";
                    args.TimeToShow = 7000;
                    Program.Instance.ShowNotificationMessage(args);
                    Program.Instance.RestartRuntimeHost();
                }
                else if (!alreadyDisplayCommunicationError)
                {
                       alreadyDisplayCommunicationError = true;
                        NotifyIconMessageArgs args = new NotifyIconMessageArgs();
                        args.NotificationType = NotifyMessageType.ToolTipAndSoundNotifyIconType;
                        args.IconName = "app_icon_failed.ico";
                        Program.Instance.ShowNotificationMessage(args);
                        return;
                }
            }

            // Walks every inner exception. The flag is set on the first SocketException, so one
            // chain produces at most one notification even if it holds several socket errors.
            while (ex != null)
            {
                if (ex is System.Net.Sockets.SocketException && !alreadyDisplayCommunicationError)
                {
                        alreadyDisplayCommunicationError = true;
                        NotifyIconMessageArgs args = new NotifyIconMessageArgs();
                        args.NotificationType = NotifyMessageType.ToolTipAndSoundNotifyIconType;
                        args.IconName = "app_icon_failed.ico";
                        Program.Instance.ShowNotificationMessage(args);
                        LogHelper.LogInformation("Notify Communication error");
                }
                ex = ex.InnerException;
            }
        }

        /// <summary>
        /// Shows the recovery tooltip only if a failure was announced, then always clears the flag.
        /// A run of successes therefore shows it once.
        /// </summary>
        private static void ResetOnSucessfullCommunication()
        {
            if (alreadyDisplayCommunicationError)
            {
                NotifyIconMessageArgs args = new NotifyIconMessageArgs();
                args.Title = RR.message_NoUpdateAvalible;
                args.NotificationType = NotifyMessageType.ToolTipAndSoundNotifyIconType;
                args.ForceMessage = true;
                args.Severity = MessageSeverity.Information;
                args.Message = RR.message_NoUpdateAvalible;
                // The restored icon depends on the current network mode: offline mode shows the
                // off-network icon, any other mode the connected icon.
                args.IconName = Program.Instance.CurrentNetworkMode == NetworkMode.Offline ? "app_icon_offnetwork.ico" : "app_icon_connected.ico";
                args.TimeToShow = 7000;
                Program.Instance.ShowNotificationMessage(args);
            }
            alreadyDisplayCommunicationError = false;
        }

        private static void ShowServerConnectionFailedNotification()
        {
            try
            {
                // The notification also shows again when the flag is set but the tray icon
                // currently shown is no longer the failed icon.
                if(!alreadyDisplayCommunicationError || (alreadyDisplayCommunicationError 
                    && Program.Instance._LastIconName != "app_icon_failed.ico"))
                {
                        alreadyDisplayCommunicationError = true;
                        NotifyIconMessageArgs args = new NotifyIconMessageArgs();
                        args.NotificationType = NotifyMessageType.ToolTipAndSoundNotifyIconType;
                        args.IconName = "app_icon_failed.ico";
                        Program.Instance.ShowNotificationMessage(args);
                        LogHelper.LogInformation("Notify Communication error");
                }
            }
            catch (System.Exception x)
            {
                LogHelper.LogException(x, "Exception in \"{0}\" method \"{1}\"", "Plugin WebApiCommunicator", "ShowServerConnectionFailedNotification");
            }

        }

        /// <summary>
        /// Blocks on .Result despite its name. Any exception is logged and swallowed, leaving
        /// httpStatus as Unused, and result then holds whatever was filled in before the failure.
        /// </summary>
        public static GetPopupConfigurationExResponse RequestPopupConfigAsync(GetPopupConfigurationFilter filter, out HttpStatusCode httpStatus, out HttpResponseHeaders responseHeaders)
        {
            GetPopupConfigurationExResponse result = null;
            httpStatus = HttpStatusCode.Unused;
            responseHeaders = null;

            try
            {
                // A new client per call is disposed at the end of the using. The infinite timeout
                // lets a large configuration download run without being cut off.
                using (var httpClient = new HttpClient())
                {
                    httpClient.BaseAddress =new Uri(apiFilter.BaseUrl);
                    httpClient.Timeout = System.Threading.Timeout.InfiniteTimeSpan;
                    httpClient.DefaultRequestHeaders.Clear();
                    httpClient.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/octet-stream"));
                    // The filter is serialized to XML and sent as UTF-8 application/xml, while the
                    // response is requested as octet-stream.
                    HttpContent content = new StringContent(filter.ToXml(), Encoding.UTF8, "application/xml");
                    var request = httpClient.PostAsync("api/PopupEx/GetPopupConfiguration", content);

                    if (request.Result.IsSuccessStatusCode)
                    {
                        responseHeaders = request.Result.Headers;
                        byte[] runtimeConfigBuffer = null;
                        byte[] cacheConfigBuffer = null;
                        byte[] cacheDataBuffer = null;
                        byte[] additionalSettingsBuffer = null;
                        byte[] notificationDataBuffer = null;

                        // The multipart body is parsed from the response stream as it is read.
                        // Non-file fields go to the empty ParameterHandler and are discarded.
                        StreamingMultipartFormDataParser parser = new StreamingMultipartFormDataParser(request.Result.Content.ReadAsStreamAsync().Result);
                        parser.ParameterHandler += parameter =>
                        {

                        };

                        // One part can arrive as several calls. Each chunk is appended to the
                        // buffer of the part whose file name matches, and parts with other names
                        // are ignored.
                        parser.FileHandler += (name, fileName, contentType, contentDisposition, buffer, bytes, partNumber, additionalProperties) =>
                        {
                            // Only the first bytes entries are valid. For example, a 4096-byte
                            // buffer with bytes = 100 keeps 100 bytes.
                            buffer = buffer.Take(bytes).ToArray();
                            if (fileName == popupConfigMultipartkey_RuntimeConfiguration)
                                runtimeConfigBuffer = CombineBytes(runtimeConfigBuffer, buffer);

                            if (fileName == popupConfigMultipartkey_CacheConfigurationn)
                                cacheConfigBuffer = CombineBytes(cacheConfigBuffer, buffer);

                            if (fileName == popupConfigMultipartkey_CacheData)
                                cacheDataBuffer = CombineBytes(cacheDataBuffer, buffer);

                            if (fileName == popupConfigMultipartkey_AdditionalSettings)
                                additionalSettingsBuffer = CombineBytes(additionalSettingsBuffer, buffer);

                            if (fileName == popupConfigMultipartkey_NotificationData)
                                notificationDataBuffer = CombineBytes(notificationDataBuffer, buffer);
                        };
                        LogHelper.LogInformation("GetPopupConfiguration - Initiating MultipartFormDataParser run.");
                        parser.Run();

                        // Each buffer except the cache data is turned into its typed object by
                        // ConvertFromCompressedByte.
                        result = new GetPopupConfigurationExResponse();
                        result.RuntimeConfiguration = ConvertFromCompressedByte<PopupRuntimeConfiguration>(runtimeConfigBuffer);
                        result.CacheResponse = ConvertFromCompressedByte<GetPopupCacheResponse>(cacheConfigBuffer);
                        // The cache data is stored raw, not converted. If CacheResponse is null,
                        // this line throws, and the catch returns the partly filled result with
                        // status Unused.
                        result.CacheResponse.ResponseData = cacheDataBuffer;
                        result.AdditionalSettings = ConvertFromCompressedByte<List<PopupConfigurationAdditionalSettings>>(additionalSettingsBuffer);
                        result.UserNotifications = ConvertFromCompressedByte<List<NotificationsEntity>>(notificationDataBuffer);
                    }
                    else
                    {
                        LogHelper.LogError("Failed to call GetPopupConfiguration. Response CODE:{0}", request.Result.StatusCode);
                    }
                    // Set for both successful and failed HTTP codes, so a 500 reply returns 500
                    // with a null result.
                    httpStatus = request.Result.StatusCode;
                } //using
            }
            catch (Exception ex)
            {
                LogHelper.LogError("Failed to call GetPopupConfiguration:{0}", ex.Message); 
            }

            return result;
        }

        /// <summary>
        /// Same request pattern as RequestPopupConfigAsync, but sent to the server in serverInfo,
        /// and only the raw CacheData part is returned. The return is null on a non-success code,
        /// on an exception, or when no CacheData part arrives.
        /// </summary>
        public static byte[] GetPopupcacheLite(GetPopupCacheLiteFilter filter, CacheRedirectServerInfo serverInfo, out HttpStatusCode httpStatus, out HttpResponseHeaders responseHeaders)
        {
            byte[] cacheDataBuffer = null;
            httpStatus = HttpStatusCode.Unused;
            responseHeaders = null;

            try
            {
                filter.ApiFilterRequest = apiFilter;
                // Only scheme, host and port come from serverInfo; the virtual directory is the
                // one read at startup.
                string baseurl = string.Format(@"{0}://{1}:{2}/{3}/", serverInfo.IsHttps ? "https" : "http", serverInfo.ServerAddress, serverInfo.Port, WS_VirtualDir.Trim().Trim(new char[] { '/' })); 

                using (var httpClient = new HttpClient())
                {
                    httpClient.BaseAddress = new Uri(baseurl);
                    httpClient.Timeout = System.Threading.Timeout.InfiniteTimeSpan;
                    httpClient.DefaultRequestHeaders.Clear();
                    httpClient.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/octet-stream"));
                    HttpContent content = new StringContent(filter.ToXml(), Encoding.UTF8, "application/xml");
                    var request = httpClient.PostAsync("api/PopupEx/GetPopupCacheLite", content);

                    if (request.Result.IsSuccessStatusCode)
                    {
                        responseHeaders = request.Result.Headers;
                        StreamingMultipartFormDataParser parser = new StreamingMultipartFormDataParser(request.Result.Content.ReadAsStreamAsync().Result);
                        parser.ParameterHandler += parameter =>
                        {

                        };

                        parser.FileHandler += (name, fileName, contentType, contentDisposition, buffer, bytes, partNumber, additionalProperties) =>
                        {
                            buffer = buffer.Take(bytes).ToArray();
                            // Chunks of the CacheData part are appended in arrival order; every
                            // other part is dropped.
                            if (fileName == popupConfigMultipartkey_CacheData)
                                cacheDataBuffer = CombineBytes(cacheDataBuffer, buffer);
                        };
                        LogHelper.LogInformation("GetPopupcacheLite - Initiating MultipartFormDataParser run.");
                        parser.Run();
                    }
                    else
                    {
                        LogHelper.LogError("Failed to call GetPopupcacheLite. Response CODE:{0}", request.Result.StatusCode);
                    }
                    httpStatus = request.Result.StatusCode;
                } //using
            }
            catch (Exception ex)
            {
                LogHelper.LogError("Failed to call GetPopupcacheLite:{0}", ex.Message);
            }

            return cacheDataBuffer;
        }

        /// <summary>
        /// Always returns a new array and never changes its inputs. For example, first {1,2,3} and
        /// second {4,5} give {1,2,3,4,5}.
        /// </summary>
        public static byte[] CombineBytes(byte[] first, byte[] second)
        {
            byte[] ret;
            // A null first means this is the first chunk of a part, so the result is just a copy
            // of second.
            if (first == null)
            {
                ret = new byte[second.Length];
                Buffer.BlockCopy(second, 0, ret, 0, second.Length);
            }
            else
            {
                // The first array fills the front of the result, and the second array starts at
                // offset first.Length.
                ret = new byte[first.Length + second.Length];
                Buffer.BlockCopy(first, 0, ret, 0, first.Length);
                Buffer.BlockCopy(second, 0, ret, first.Length, second.Length);
            }
            return ret;
        }
        #endregion
    }
}
