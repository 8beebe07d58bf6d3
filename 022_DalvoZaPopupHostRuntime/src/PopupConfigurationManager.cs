/*
 * Requests the popup runtime configuration from the web API and applies each part of the reply: a
 * new data cache, a new runtime configuration, user notifications, a few feature flags and the RQM
 * settings. DownloadPopupConfiguration builds the request from this workstation and the current
 * configuration, then passes the reply to handlers on Program.Instance and to
 * ProcessAdditionalSettings and ProcessRQMSettings, in that order. ProcessRQMSettings copies
 * changed server values into the current settings and may update the remote agent. It then decides
 * whether to launch the remote agent executable or to post a syncdevice request to the popup
 * service on the loopback address. Between calls, RQM state is kept in a per-user XML file in the
 * common application data folder, read through GetRQMDeviceCacheConfig and written through
 * SaveRQMDeviceCacheConfig. The public download method catches and logs every exception, so its
 * callers never see a failure.
 */
using Abacus.ServiceApi.Helpers.Popup;
using DalvoZa.Business.Entity.AB;
using DalvoZa.Common;
using DalvoZa.Popup.Data;
using DalvoZa.LogManagement;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.IO;
using System.Net;
using Abacus.Cache.Entity;
using System.Windows;
using System.Reflection;
using System.Diagnostics;
using System.Threading;
using DalvoZa.Popup.Host.HostViews;
using System.Xml;
using System.Drawing.Printing;
using System.Net.Http;
using System.Net.Http.Headers;
using DalvoZa.Popup.Host.Runtime.Helper;
using DalvoZa.Popup.Host.Runtime.Model;
using System.Windows.Interop;

namespace DalvoZa.Popup.Host.Runtime
{
    /// <summary>
    /// Holds no fields; all state lives on Program.Instance and in the per-user device cache file,
    /// so separate instances behave the same.
    /// </summary>
    public class PopupConfigurationManager
    {

        /// <summary>
        /// Runs one configuration round trip. _currentConfig may be null, in which case the request
        /// keeps the version and LastBuildTimeStamp 0 from RuntimeConfigBaseRequest and any server
        /// configuration version counts as new. actionAreaFlag is only passed on to
        /// ProcessRQMSettings, where it selects which remote agent operation, if any, starts.
        /// </summary>
        public void DownloadPopupConfiguration(PopupRuntimeConfiguration _currentConfig, ActionAreaFlag actionAreaFlag)
        {
            try
            {
                GetPopupConfigurationExResponse apiRespons = null;
                var filter = new GetPopupConfigurationFilter();

                filter.UserName = WinUtility.GetCurrentLogedOnUser();
                filter.OSInfoDetail = WinUtility.GetOSInfo();
                // A fresh workstation entity describes this host to the server: status Available,
                // the plugin version, and the popup port and SSL flag from the current settings.
                filter.WorkstationsEntity = Business.Entity.WM.WorkstationsEntity.CreateNewInstance(true);
                filter.WorkstationsEntity.PopupStatus = (byte)ENET.Service.TR.Contracts.PopupStatus.Available;
                filter.WorkstationsEntity.PopupVersion = Program.Instance.GetPluginVersion().ToString();
                filter.WorkstationsEntity.PopupPort = Program.Instance.CurrentMellaTiaSettings.PopupPort;
                filter.WorkstationsEntity.UseSSL = Program.Instance.CurrentMellaTiaSettings.UseSSL;
                // The base request fills in user and host identity; its Sender is replaced a few
                // lines below by a new SenderInfo.
                filter.PopupRuntimeConfigRequest = RuntimeConfigBaseRequest();
                if (_currentConfig != null)
                {
                    //we sholud clear cahche version if dc did not download
                    if (Program.Instance.DCM.IsCacheLoded)
                    {
                        // The stored version is sent only while the cache is loaded; otherwise an
                        // empty version goes out, so the request does not report a version whose
                        // data this host does not hold.
                        filter.PopupRuntimeConfigRequest.Version = _currentConfig.Version;
                    }
                    else
                    {
                        filter.PopupRuntimeConfigRequest.Version = "";
                    }
                    // Copied whether or not the cache is loaded; only the version depends on the
                    // cache state.
                    filter.PopupRuntimeConfigRequest.LastBuildTimeStamp = _currentConfig.LastBuildTime;
                }


                filter.PopupRuntimeConfigRequest.Sender = Business.Entity.TR.SenderInfo.GetNewInstance();
                // The application name here is the fixed text runtimehost, not the AppName used by
                // the base request.
                filter.PopupRuntimeConfigRequest.Sender.Application = "runtimehost";
                // If reading the application version throws, the error is swallowed and
                // Sender.Version keeps whatever SenderInfo.GetNewInstance gave it.
                try
                {
                    filter.PopupRuntimeConfigRequest.Sender.Version = Program.Instance.CurrentMellaTiaSettings.ApplicationVersion.ToString();
                }
                catch
                {

                }
                // Asks the server to send the cache part uncompressed.
                filter.DoNotCompressCache = true;

                HttpResponseHeaders responseInfo;
                // The return value is the HTTP status; the parsed body comes back in apiRespons
                // and the response headers in responseInfo, which the cache parser below needs as
                // well.
                var responseCode = WebApiComminicator.GetPopupConfiguration(filter, out apiRespons,out responseInfo);
                //pupdate successFull
                if (responseCode == HttpStatusCode.OK && apiRespons != null)

                {
                    // Starting at Failed means a reply with no cache part never passes the status
                    // check before OnNewConfig, so a new runtime configuration is applied only
                    // alongside a cache that parsed as Success or NoUpdate.
                    CacheUpdateStatus status = CacheUpdateStatus.Failed;
                    if (apiRespons.CacheResponse != null)
                    {
                        // The downloader is built from the server address and the user temp path
                        // in the current settings.
                        var downloader = new DataCache.DataCacheDownloader(Program.Instance.CurrentMellaTiaSettings.ServerAddress, Program.Instance.CurrentMellaTiaSettings.UserTempPath);
                        string error;
                        PopupCache dc;
                        // Parses the cache part into a cache object and an error text; the
                        // returned status drives the switch and is reported to
                        // OnComplteDataCacheRequest.
                        status = downloader.ParseDownloadDataCacheResponse(apiRespons.CacheResponse, responseInfo, out dc, out error);
                        switch (status)
                        {
                            case CacheUpdateStatus.Success:
                                if (dc != null)
                                {
                                    LogHelper.LogInformation("new dc downloaded with version {0}", apiRespons.CacheResponse.Version);
                                    // The cache is stamped with the server's version before
                                    // Program.Instance.OnNewDataCache receives it.
                                    dc.CurrentVersion = apiRespons.CacheResponse.Version;
                                    Program.Instance.OnNewDataCache(dc);
                                }
                                else
                                {
                                    LogHelper.LogError("new cache loaded and dc is null");
                                }
                                break;
                            case CacheUpdateStatus.NoUpdate:
                                LogHelper.LogDebug("No cache update");
                                break;
                            case CacheUpdateStatus.Failed:
                                LogHelper.LogError("failed to download cache error=" + error);
                                break;
                            default:
                                break;
                        }
                        // Reached for every status, Failed included, but only when the reply
                        // carried a cache part.
                        Program.Instance.DCM.OnComplteDataCacheRequest(status);

                    }

                    // Applied only when present, when its version is not NOUPDATE in any letter
                    // case, when it differs from the current version ignoring case, and when the
                    // cache step did not fail. Example: current A1 and server a1 are skipped;
                    // current A1, server B2 and cache status NoUpdate call OnNewConfig.
                    if ((apiRespons.RuntimeConfiguration != null)
                        && (String.Compare(apiRespons.RuntimeConfiguration.Version, "NOUPDATE", true) != 0))
                    {
                        //now popup configuration should run on semi remote, so we wont download popupwatcher as it will be sent with config
                        if (string.Compare(apiRespons.RuntimeConfiguration.Version, _currentConfig?.Version, true) != 0
                            && status != CacheUpdateStatus.Failed)
                        {
                            Program.Instance.ConfigWatcher.OnNewConfig(apiRespons.RuntimeConfiguration);
                        }
                    }

                    // An empty or missing list disables notifications, so each successful call
                    // sets the notification state to match the reply.
                    if (apiRespons.UserNotifications != null && !apiRespons.UserNotifications.IsEmptyCollection())
                    {
                        Program.Instance.EnableUserNotification(apiRespons.UserNotifications);
                    }
                    else
                    {
                        Program.Instance.DisableUserNotification();
                    }

                    // Both run only on HTTP 200 with a body: the additional flags first, then the
                    // RQM settings with the caller's action flag.
                    ProcessAdditionalSettings(apiRespons);
                    ProcessRQMSettings(apiRespons, actionAreaFlag);
                    

                }
                else if (responseCode == HttpStatusCode.Unauthorized)
                {
                    LogHelper.LogError("Failed to download popup configuration Http StatusCode : Unauthorized");
                    // Unauthorized restarts the runtime host; every other non-OK code is only
                    // logged and the call ends.
                    Program.Instance.RestartRuntimeHost();
                }
                else
                {
                    LogHelper.LogError("Failed to download popup configuration Http StatusCode : {0}", responseCode);
                }


            }
            catch (Exception ex)
            {
                // Any exception from the request or from applying the reply ends the call here;
                // steps already applied stay applied.
                LogHelper.LogException(ex, "Exception in \"{0}\" method \"{1}\"", "Runtime PopupConfigurationManager", "DownloadPopupConfiguration");



            }
        }

        /// <summary>
        /// Reads three keys from AdditionalSettings and ignores the rest. If a key appears more
        /// than once, the last occurrence wins. Exceptions are logged and stop the remaining steps,
        /// including the two messages at the end.
        /// </summary>
        private void ProcessAdditionalSettings(GetPopupConfigurationExResponse config)
        {
            try
            {
                // Defaults to false, so a reply without ShowEUN still sends false to both
                // receivers below.
                bool eunEnable = false;
                if (!config.AdditionalSettings.IsEmptyCollection())
                {
                    foreach (PopupConfigurationAdditionalSettings settings in config.AdditionalSettings)
                    {
                        if (settings.KeyName == "ShowEUN")
                        {
                            // Unlike the other keys, this one comes from the byte array Value,
                            // turned into ASCII text and then into a bool by AsBool; the other
                            // keys use ValueText through ConvertBoolSettings.
                            eunEnable = Encoding.ASCII.GetString(settings.Value).AsBool();
                        }
                        if (settings.KeyName == "IgnorePopupNetworkChange")
                        {
                            // Only the text 1 sets these flags to true; any other value, including
                            // a missing ValueText, resets them to false.
                            Program.Instance.IgnorePopupNetworkChange = ConvertBoolSettings(settings.ValueText);
                        }
                        if (settings.KeyName == "IsNeedToCallDownloadActivity")
                        {
                            Program.Instance.IsNeedToSendDownloadActivityMsg = ConvertBoolSettings(settings.ValueText);
                        }
                    }
                }
                //Even not present we need to alert the billing
                Program.Instance.SendEUNMessageToBillingPopup(eunEnable);
                // Receives the same value as the billing popup, on every call.
                Program.Instance.SendEUNMessageToScanToDesk(eunEnable);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "ProcessAdditionalSettings failed");
            }
        }

        /// <summary>
        /// Applies every RQM_ key that differs from the current settings, then acts on the result.
        /// In order, it loads the device cache config, scans the keys, and updates the remote agent
        /// if the server offers a newer version, returning at that point. Otherwise it saves and
        /// propagates changed settings. When RQM is enabled it checks the devices, launches at most
        /// one remote agent operation and may trigger a track sync. Nothing runs when
        /// AdditionalSettings is empty.
        /// </summary>
        private void ProcessRQMSettings(GetPopupConfigurationExResponse config, ActionAreaFlag actionAreaFlag)
        {
            try
            {

                if (!config.AdditionalSettings.IsEmptyCollection())
                {
                    // isSettingsChng records whether any stored setting changed. IsNewCache,
                    // isSendSyncDevice and the two version strings come from the version keys and
                    // steer the sync decisions after the loop.
                    bool isSettingsChng = false;
                    bool IsNewCache = false;
                    bool isSendSyncDevice = false;
                    string trackingversion = "";
                    string remoteAgentversion = "";
                    //Ensure device config file..
                    //Might be empty incase popup was not configured to upload any device..
                    Program.Instance.EnsureMellaTiaConfigFile();
                    // Read before the loop because the cache and sync version keys are compared
                    // against it; the same object is written back after a track sync.
                    var config_temp = GetRQMDeviceCacheConfig();
                    foreach (PopupConfigurationAdditionalSettings settings in config.AdditionalSettings)
                    {
                        //remote agent feature enable
                        if ((settings.KeyName == "RQM_Enable") && (Program.Instance.CurrentMellaTiaSettings.RQMEnable != ConvertBoolSettings(settings.ValueText)))
                        {
                            Program.Instance.CurrentMellaTiaSettings.RQMEnable = ConvertBoolSettings(settings.ValueText);
                            isSettingsChng = true;
                        }
                        //Remote agent is only responsible for initializing now, so popup app need to sync queue on initialize
                        else if ((settings.KeyName == "RQM_SyncQueuesOnUserLogin") && (Program.Instance.CurrentMellaTiaSettings.RQMSyncQueuesOnUserLogin != ConvertBoolSettings(settings.ValueText)))
                        {
                            Program.Instance.CurrentMellaTiaSettings.RQMSyncQueuesOnUserLogin = ConvertBoolSettings(settings.ValueText);
                            isSettingsChng = true;
                        }
                        //Remote agent is only responsible for ManualRefresh now, so popup app need to sync queue on initialize
                        else if ((settings.KeyName == "RQM_SyncQueuesOnRefresh") && (Program.Instance.CurrentMellaTiaSettings.RQMSyncQueuesOnRefresh != ConvertBoolSettings(settings.ValueText)))
                        {
                            Program.Instance.CurrentMellaTiaSettings.RQMSyncQueuesOnRefresh = ConvertBoolSettings(settings.ValueText);
                            isSettingsChng = true;
                        }
                        //Need to keep local printer
                        else if ((settings.KeyName == "RQM_SyncQueuesKeepLocalPrinters") && (Program.Instance.CurrentMellaTiaSettings.RQMSyncQueuesKeepLocalPrinters != ConvertBoolSettings(settings.ValueText)))
                        {
                            Program.Instance.CurrentMellaTiaSettings.RQMSyncQueuesKeepLocalPrinters = ConvertBoolSettings(settings.ValueText);
                            isSettingsChng = true;
                        }
                        //Need to keep Network printer
                        else if ((settings.KeyName == "RQM_SyncQueuesKeepNetworkPrinters") && (Program.Instance.CurrentMellaTiaSettings.RQMSyncQueuesKeepNetworkPrinters != ConvertBoolSettings(settings.ValueText)))
                        {
                            Program.Instance.CurrentMellaTiaSettings.RQMSyncQueuesKeepNetworkPrinters = ConvertBoolSettings(settings.ValueText);
                            isSettingsChng = true;
                        }

                        //Need to auto sync queue periodically
                        else if ((settings.KeyName == "RQM_SyncQueuesPeriodically") && (Program.Instance.CurrentMellaTiaSettings.RQMSyncQueuesPeriodically != ConvertBoolSettings(settings.ValueText)))
                        {
                            Program.Instance.CurrentMellaTiaSettings.RQMSyncQueuesPeriodically = ConvertBoolSettings(settings.ValueText);
                            isSettingsChng = true;
                        }

                        //Interval for periodic queue sync
                        else if ((settings.KeyName == "RQM_SyncQueuesTimeInterval") && (Program.Instance.CurrentMellaTiaSettings.RQMSyncQueuesTimeInterval != settings.ValueText.AsInt32()))
                        {
                            Program.Instance.CurrentMellaTiaSettings.RQMSyncQueuesTimeInterval = settings.ValueText.AsInt32();
                            isSettingsChng = true;
                        }
                        //Remote agent is only responsible for initializing now, so popup app need to refresh profile
                        else if ((settings.KeyName == "RQM_RefreshProfileOnUserLogin") && (Program.Instance.CurrentMellaTiaSettings.RQMRefreshProfileOnUserLogin != ConvertBoolSettings(settings.ValueText)))
                        {
                            Program.Instance.CurrentMellaTiaSettings.RQMRefreshProfileOnUserLogin = ConvertBoolSettings(settings.ValueText);
                            isSettingsChng = true;
                        }
                        //Remote agent is only responsible for ManualRefresh now, so popup app need to refresh profile
                        else if ((settings.KeyName == "RQM_RefreshProfileOnRefresh") && (Program.Instance.CurrentMellaTiaSettings.RQMRefreshProfileOnRefresh != ConvertBoolSettings(settings.ValueText)))
                        {
                            Program.Instance.CurrentMellaTiaSettings.RQMRefreshProfileOnRefresh = ConvertBoolSettings(settings.ValueText);
                            isSettingsChng = true;
                        }
                        else if ((settings.KeyName == "RQM_RefreshProfileAfterPrint") && (Program.Instance.CurrentMellaTiaSettings.RQMRefreshProfileAfterPrint != ConvertBoolSettings(settings.ValueText)))
                        {
                            Program.Instance.CurrentMellaTiaSettings.RQMRefreshProfileAfterPrint = ConvertBoolSettings(settings.ValueText);
                            isSettingsChng = true;
                        }
                        else if ((settings.KeyName == "RQM_ShowClientMenuAddPrinter") && (Program.Instance.CurrentMellaTiaSettings.RQMShowClientMenuAddPrinter != ConvertBoolSettings(settings.ValueText)))
                        {
                            Program.Instance.CurrentMellaTiaSettings.RQMShowClientMenuAddPrinter = ConvertBoolSettings(settings.ValueText);
                            isSettingsChng = true;
                        }
                        else if ((settings.KeyName == "RQM_ShowClientMenuDeletePrinter") && (Program.Instance.CurrentMellaTiaSettings.RQMShowClientMenuDeletePrinter != ConvertBoolSettings(settings.ValueText)))
                        {
                            Program.Instance.CurrentMellaTiaSettings.RQMShowClientMenuDeletePrinter = ConvertBoolSettings(settings.ValueText);
                            isSettingsChng = true;
                        }
                        else if ((settings.KeyName == "RQM_ShowClientMenuSetDefaultPrinter") && (Program.Instance.CurrentMellaTiaSettings.RQMShowClientMenuSetDefaultPrinter != ConvertBoolSettings(settings.ValueText)))
                        {
                            Program.Instance.CurrentMellaTiaSettings.RQMShowClientMenuSetDefaultPrinter = ConvertBoolSettings(settings.ValueText);
                            isSettingsChng = true;
                        }

                        //Remote agent settings
                        else if ((settings.KeyName == "RQM_DuplicateQueueAction") && (Program.Instance.CurrentMellaTiaSettings.RQMDuplicateQueueAction != settings.ValueText.AsInt()))
                        {
                            // Stored as an integer and passed on only through the saved settings;
                            // this method does not read it.
                            Program.Instance.CurrentMellaTiaSettings.RQMDuplicateQueueAction = settings.ValueText.AsInt();
                            isSettingsChng = true;
                        }
                        else if ((settings.KeyName == "RQM_TrackServerAddress") && (Program.Instance.CurrentMellaTiaSettings.RQMTrackServerAddress != settings.ValueText.AsString()))
                        {
                            Program.Instance.CurrentMellaTiaSettings.RQMTrackServerAddress = settings.ValueText.AsString();
                            isSettingsChng = true;
                        }
                        else if ((settings.KeyName == "RQM_TrackServerPort") && (Program.Instance.CurrentMellaTiaSettings.RQMTrackServerPort != settings.ValueText.AsInt()))
                        {
                            Program.Instance.CurrentMellaTiaSettings.RQMTrackServerPort = settings.ValueText.AsInt();
                            isSettingsChng = true;
                        }
                        else if ((settings.KeyName == "RQM_TrackServerUseSSL") && (Program.Instance.CurrentMellaTiaSettings.RQMTrackServerUseSSL != ConvertBoolSettings(settings.ValueText)))
                        {
                            Program.Instance.CurrentMellaTiaSettings.RQMTrackServerUseSSL = ConvertBoolSettings(settings.ValueText);
                            isSettingsChng = true;
                        }
                        else if ((settings.KeyName == "RQM_KeepJobInClient") && (Program.Instance.CurrentMellaTiaSettings.RQMKeepJobInClient != ConvertBoolSettings(settings.ValueText)))
                        {
                            Program.Instance.CurrentMellaTiaSettings.RQMKeepJobInClient = ConvertBoolSettings(settings.ValueText);
                            isSettingsChng = true;
                        }
                        else if ((settings.KeyName == "RQM_KeepJobInServer") && (Program.Instance.CurrentMellaTiaSettings.RQMKeepJobInServer != ConvertBoolSettings(settings.ValueText)))
                        {
                            Program.Instance.CurrentMellaTiaSettings.RQMKeepJobInServer = ConvertBoolSettings(settings.ValueText);
                            isSettingsChng = true;
                        }
                        else if ((settings.KeyName == "RQM_AccountID") && (Program.Instance.CurrentMellaTiaSettings.RQMAccountID != settings.ValueText))
                        {
                            Program.Instance.CurrentMellaTiaSettings.RQMAccountID = settings.ValueText;
                            isSettingsChng = true;
                        }
                        else if (settings.KeyName == "RQM_CacheVersion")
                        {
                            // A new cache is assumed when either version is empty or when they
                            // differ. Example: stored empty, server 3 gives true; stored 3, server
                            // 3 gives false. The stored cache version is not updated in this
                            // method.
                            if (String.IsNullOrEmpty(settings.ValueText) || String.IsNullOrEmpty(config_temp.RQMCacheVersion))
                            {
                                IsNewCache = true;
                            }
                            else if (settings.ValueText.AsString() != config_temp.RQMCacheVersion)
                            {
                                IsNewCache = true;
                            }
                            LogHelper.LogDebug("PopupConfigurationManger.ProcessRQMSettings:- Cache version Checking. IsNewCache:{0}, CurrentVersion:{1},New version:{2}", IsNewCache, config_temp.RQMCacheVersion, settings.ValueText.AsString());
                        }
                        else if (settings.KeyName == "RQM_SyncVersion")
                        {
                            // Only a non-empty server sync version that differs from the stored
                            // one asks for a track sync; it is kept in trackingversion so it can
                            // be recorded once that sync is sent.
                            if (!String.IsNullOrEmpty(settings.ValueText) && settings.ValueText.AsString() != config_temp.RQMDeviceSyncVersion)
                            {
                                trackingversion = settings.ValueText.AsString();
                                isSendSyncDevice = true;
                                LogHelper.LogDebug("PopupConfigurationManger.ProcessRQMSettings:- Track sync version change Current Version. CurrentVersion:{0},New version:{1}", config_temp.RQMDeviceSyncVersion, settings.ValueText.AsString().Trim());
                            }
                        }
                        else if (settings.KeyName == "RemoteAgentVersion")
                        {
                            // Stays empty when the key is absent, and an empty value makes
                            // CheckRemoteAgentUpdateRequire return false.
                            remoteAgentversion = settings.ValueText.AsString();
                        }
                        else if (settings.KeyName == "RQM_ShowJobUploadProgress")
                        {
                            // Applied without a change check and without setting isSettingsChng,
                            // so on its own it never causes a save or a settings change notice.
                            Program.Instance.CurrentMellaTiaSettings.RQMShowJobUploadProgress = settings.ValueText.AsBool();
                        }
                    }

                    // An agent update ends the method here: setting changes found above are
                    // neither saved nor propagated, and no sync starts on this call.
                    if (CheckRemoteAgentUpdateRequire(remoteAgentversion))
                    {
                        LogHelper.LogDebug("PopupConfigurationManger.ProcessRQMSettings:- Remote agent new version avialable. {0}", remoteAgentversion);
                        // The package goes to the common data folder before
                        // RQMProcesRemoteAgentUpdate runs; a failed download is only logged.
                        var apeFilePath = Path.Combine(GetCommonAppDataPath(), "Abacus.RemoteAgent.ape");
                        LogHelper.LogInformation("Program.RQMProcesRemoteAgentUpdate: Downloading new remote agent");
                        if (WebApiComminicator.DownloadRemoteAgentAPE(apeFilePath))
                        {
                            Program.Instance.RQMProcesRemoteAgentUpdate();
                        }
                        else
                        {
                            LogHelper.LogError("PopupConfigurationManger.ProcessRQMSettings: Failed to download remote agent APE");
                        }
                        return;
                    }

                    if (isSettingsChng)
                    {
                        // The changed settings are saved first; the change handler then runs on a
                        // background task, and this method does not wait for it.
                        Program.Instance.SaveCurrentSettings();
                        //Let file be saved
                        System.Threading.Thread.Sleep(500);
                        LogHelper.LogDebug("PopupConfigurationManger.ProcessRQMSettings:- Received settings change");
                        Task.Factory.StartNew(() =>
                        {
                            Program.Instance.RQMProcessSettingsChange();
                        });
                    }

                    // Reads the setting as possibly just changed by the RQM_Enable key above.
                    if (Program.Instance.CurrentMellaTiaSettings.RQMEnable)
                    {
                        bool queueSynced = false;
                        bool forcedAll = false;
                        //In thick client step check..
                        if (actionAreaFlag == ActionAreaFlag.OnUserLogin || DateTime.Now.Subtract(Program.Instance.LastQueueCheckTime).TotalMinutes >= 30)
                        {
                            if (config_temp != null && !config_temp.Devices.IsEmptyCollection())
                            {
                                LogHelper.LogInformation("PopupConfigurationManger.ProcessRQMSettings: Checking all devices installed properly.");
                                // A missing auto-deploy printer forces a full sync, which bypasses
                                // the per-flag settings and the IsNewCache test below.
                                if (!AllRQMDeviceExists(config_temp.Devices))
                                {
                                    forcedAll = true;
                                    LogHelper.LogInformation("PopupConfigurationManger.ProcessRQMSettings: Need remote agent force sync as RQM device not present");
                                }
                                LogHelper.LogInformation("PopupConfigurationManger.ProcessRQMSettings: Checking all devices register properly.");
                                // Runs whatever the existence check returned.
                                CheckAllPrinterRegisteredSuccessfully(config_temp);
                                Program.Instance.LastQueueCheckTime = DateTime.Now;

                            }
                        }

                        // Starts at most one of SyncDevice, SyncProfile and
                        // VerifyPrinterACLOnUserLogin per call. SyncDevice needs forcedAll, or a
                        // new cache plus: FirstTimeStart alone; ManualRefresh or OnUserLogin with
                        // its sync setting; or ScheduleTime with periodic sync on and the interval
                        // elapsed since RQMLastSyncTime. Example: interval 60, last sync 45
                        // minutes ago, new cache on ScheduleTime, so no SyncDevice.
                        if (forcedAll ||
                            (actionAreaFlag == ActionAreaFlag.FirstTimeStart && IsNewCache) ||
                            (actionAreaFlag == ActionAreaFlag.ManualRefresh && Program.Instance.CurrentMellaTiaSettings.RQMSyncQueuesOnRefresh && IsNewCache) ||
                            (actionAreaFlag == ActionAreaFlag.OnUserLogin && Program.Instance.CurrentMellaTiaSettings.RQMSyncQueuesOnUserLogin && IsNewCache) ||
                            (actionAreaFlag == ActionAreaFlag.ScheduleTime && Program.Instance.CurrentMellaTiaSettings.RQMSyncQueuesPeriodically &&
                                DateTime.Now.Subtract(config_temp.RQMLastSyncTime).TotalMinutes >= (double)Program.Instance.CurrentMellaTiaSettings.RQMSyncQueuesTimeInterval && IsNewCache))
                        {
                            LogHelper.LogDebug("PopupConfigurationManger.ProcessRQMSettings:- Initiating remote agent sync device on cache version change Current Version actionFlag:{0}", actionAreaFlag);
                            queueSynced = true;
                            // p1 is 1 for a forced sync and 0 otherwise; p2 stays empty.
                            InitiateRemoteAgent("SyncDevice", forcedAll ? "1" : "0", "");
                        }

                        else if ((actionAreaFlag == ActionAreaFlag.ManualRefresh && Program.Instance.CurrentMellaTiaSettings.RQMRefreshProfileOnRefresh)
                                 || (actionAreaFlag == ActionAreaFlag.OnUserLogin && Program.Instance.CurrentMellaTiaSettings.RQMRefreshProfileOnUserLogin))
                        {
                            LogHelper.LogDebug("PopupConfigurationManger.ProcessRQMSettings:- Initiating remote agent for sync profile");
                            // p2 carries the numeric value of the action flag.
                            InitiateRemoteAgent("SyncProfile", "", ((int)actionAreaFlag).AsString());
                        }
                        else if (actionAreaFlag == ActionAreaFlag.OnUserLogin)
                        {
                            LogHelper.LogDebug("PopupConfigurationManger.ProcessRQMSettings:- Initiating remote agent for verfify ACL on user login");
                            InitiateRemoteAgent("VerifyPrinterACLOnUserLogin", "", "");
                        }

                        // Skipped when SyncDevice started on this call. Because the stored sync
                        // version is updated only here, a differing server version asks for a
                        // track sync again on a later call.
                        if (!queueSynced && isSendSyncDevice)
                        {
                            LogHelper.LogDebug("PopupConfigurationManger.ProcessRQMSettings:- Initiating track sync device");
                            InitiateTrackSyncDevice();
                            // Recorded after the request whatever its HTTP result, because
                            // InitiateTrackSyncDevice only logs failures.
                            config_temp.RQMDeviceSyncVersion = trackingversion;
                            SaveRQMDeviceCacheConfig(config_temp);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "PopupConfigurationManger.ProcessRQMSettings failed");

            }
        }

        private bool CheckRemoteAgentUpdateRequire(string svrVersion)
        {
            bool isRequire = false;
            try
            {
                if (string.IsNullOrEmpty(svrVersion))
                {
                    return isRequire;
                }
                Version serverVersion = new Version(svrVersion);

                var path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Abacus.RemoteAgent", "Abacus.RemoteAgent.exe");
                if (!File.Exists(path))
                {
                    return isRequire;
                }
                Version localAgentVersion = new Version(FileVersionInfo.GetVersionInfo(path).FileVersion);
                if (serverVersion.CompareTo(localAgentVersion) > 0)
                {
                    LogHelper.LogDebug("PopupConfigurationManger.CheckRemoteAgentUpdateRequire:- Remote agent version change detected. LocalVersion: {0}, ServerVersion: {1}", localAgentVersion, serverVersion);
                    isRequire = true;

                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "PopupConfigurationManger.CheckRemoteAgentUpdateRequire failed");


            }
            return isRequire;
        }

        /// <summary>
        /// Finds installed printers that the device cache lists but the tracking config does not.
        /// It registers those with the server and then asks the local popup service for a track
        /// sync. When every cached, installed printer is already in the tracking config, nothing is
        /// sent.
        /// </summary>
        private void CheckAllPrinterRegisteredSuccessfully(RQMDeviceCacheConfig deviceCacheConfig)
        {
            try
            {
                List<string> regPrintersLocal = new List<string>();
                List<string> regPrintersNetwork = new List<string>();
                string trackConfig = RQMHelper.ReadRQMTrackingConfig();
                if (!string.IsNullOrWhiteSpace(trackConfig))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(trackConfig);
                    foreach (XmlNode removeNode in xmlDoc.SelectNodes("//DEVICEINFO"))
                    {
                        // Example: NAME \\srv\Printer1 loses its leading double backslash to give
                        // srv\Printer1, the backslash becomes | to give srv|Printer1, and index 1
                        // yields Printer1.
                        string printerName = removeNode.SelectSingleNode("NAME").InnerText.Replace("\\\\", "").Replace("\\", "|");
                        printerName = printerName.Split('|')[1];
                        regPrintersLocal.Add(printerName);
                    }
                }

                foreach (string printer in PrinterSettings.InstalledPrinters)
                {
                    //Need to check only required printer from cache
                    if (deviceCacheConfig.Devices.Exists(p => p.DeviceName == printer) && !regPrintersLocal.Contains(printer))
                    {
                        // Names are matched exactly and case-sensitively against both the cache
                        // and the tracking list.
                        regPrintersNetwork.Add(printer);
                    }
                }

                if (!regPrintersNetwork.IsEmptyCollection())
                {
                    // Fallback version string sent when the agent executable is absent; when it
                    // exists, its file version is sent.
                    string agentVersion = "5.11.1.0";
                    var remoteAgentPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Abacus.RemoteAgent", "Abacus.RemoteAgent.exe");
                    if (File.Exists(remoteAgentPath))
                    {
                        agentVersion = FileVersionInfo.GetVersionInfo(remoteAgentPath).FileVersion;
                    }
                    LogHelper.LogDebug("PopupConfigurationManger.CheckAllPrinterRegisteredSuccessfully:- Registering remote devices as its not register at the time of printer installation. Name: {0}", string.Join(",", regPrintersNetwork));
                    WebApiComminicator.RegisterRemoteDevices(regPrintersNetwork, agentVersion);
                    // The track sync follows registration so that the newly registered printers
                    // are included.
                    InitiateTrackSyncDevice();
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "PopupConfigurationManger.CheckAllPrinterRegisteredSuccessfully failed");
            }
        }

        /// <summary>
        /// Returns false at the first auto-deploy device whose name is not an installed printer.
        /// Devices without AutoDeploy are ignored, and an empty list gives true. If an exception
        /// occurs, the value found so far is returned, which is true when no missing device was
        /// seen yet.
        /// </summary>
        private bool AllRQMDeviceExists(List<DeviceCacheInfo> devices)
        {
            bool isRequire = true;
            try
            {

                foreach (DeviceCacheInfo cachedevice in devices)
                {
                    if (cachedevice.AutoDeploy && !CheckPrinterExist(cachedevice.DeviceName))
                    {
                        LogHelper.LogDebug("PopupConfigurationManger.AllRQMDeviceExists : Printer not exists : {0}", cachedevice.DeviceName);
                        isRequire = false;
                        break;
                    }
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "PopupConfigurationManger.AllRQMDeviceExists failed");
            }
            return isRequire;
        }

        /// <summary>
        /// Linear, case-sensitive scan of the installed printers; it runs once per auto-deploy
        /// device, so the printer list is enumerated again each time.
        /// </summary>
        private bool CheckPrinterExist(string printerName)
        {
            bool isExist = false;
            try
            {
                foreach (String printer in PrinterSettings.InstalledPrinters)
                {
                    if (printer.Equals(printerName))
                    {
                        isExist = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Exception occured in PopupConfigurationManger.CheckPrinterExist");
            }
            return isExist;
        }


        /// <summary>
        /// Builds the request with this host's identity: user, IPv4 and IPv6 addresses, host name,
        /// FQDN and popup port, with the binding set to http and LastBuildTimeStamp 0. Version is
        /// left at its default; DownloadPopupConfiguration sets it only when a current
        /// configuration exists.
        /// </summary>
        private static PopupRuntimeConfigRequest RuntimeConfigBaseRequest()
        {
            return new PopupRuntimeConfigRequest
            {

                UserName = WinUtility.GetCurrentLogedOnUser(),
                LastBuildTimeStamp = 0,
                Sender = new Business.Entity.TR.SenderInfo
                {
                    Application = Program.Instance.AppName,
                    IPAddress = WinUtility.GetIPV4(),
                    Name = WinUtility.GetHostName(),
                    Binding = "http",
                    Fqdn = WinUtility.GetHostFQDN(),
                    Port = Program.Instance.CurrentMellaTiaSettings.PopupPort,
                    IPV6 = WinUtility.GetIPV6()
                }
            };
        }

        /// <summary>
        /// Only the exact text 1 is true; any other text, such as true, yes or 0, gives false.
        /// </summary>
        private static bool ConvertBoolSettings(string valueText)
        {
            if (valueText.AsString() == "1")
                return true;
            else
                return false;
        }


        /// <summary>
        /// Starts the agent executable without a window and returns at once; the process is neither
        /// awaited nor checked. The three values are joined as op=..|p1=..|p2=.., passed through
        /// ToBase64StringToString and quoted as one argument. Example: SyncDevice, 1 and empty give
        /// op=SyncDevice|p1=1|p2= before encoding. Disposing the Process object releases only the
        /// handle; the started process keeps running.
        /// </summary>
        private void InitiateRemoteAgent(string opMode, string param1, string param2)
        {
            try
            {
                var remoteAgentPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Abacus.RemoteAgent", "Abacus.RemoteAgent.exe");
                var args = "op={0}|p1={1}|p2={2}";
                args = string.Format(args, opMode, param1, param2);
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = remoteAgentPath;
                startInfo.Arguments = string.Format("\"{0}\"", args.ToBase64StringToString());
                startInfo.RedirectStandardOutput = false;
                startInfo.UseShellExecute = false;
                startInfo.CreateNoWindow = true;

                LogHelper.LogInformation("Starting remote agent in seperate process. path:{0} Arg:{1}", remoteAgentPath, startInfo.Arguments);
                using (Process pp = new Process())
                {
                    pp.StartInfo = startInfo;
                    pp.Start();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "PopupConfigurationManger.InitiateRemoteAgent failed");
            }
        }

        private void InitiateTrackSyncDevice()
        {
            string result = string.Empty;

            try
            {
                LogHelper.LogInformation("Notify Popup service to initiate Track SyncDevice");
                string postUrl = string.Format("{0}://{1}:{2}/{3}",
                   (Program.Instance.CurrentMellaTiaSettings.UseSSL ? "https" : "http"),
                   "127.0.0.1",
                   Program.Instance.CurrentMellaTiaSettings.PopupPort,
                   "syncdevice");
                DalvoZaHttpClient client = new DalvoZaHttpClient();
                client.HTTPMethod = "POST";
                client.AddRequestHeader("Content-Type", "application/x-www-form-urlencoded");
                client.AddRequestHeader("TrackingRequest", "yes");
                DalvoZaHttpClient.DalvoZaHttpClientResponse response = client.SendRequest(postUrl, null);
                if (response != null && response.HttpStatusCode == HttpStatusCode.OK)
                {
                    LogHelper.LogInformation("InitiateTrackSyncDevice completed successfully.");
                }
                else
                {
                    LogHelper.LogError("Failed to InitiateTrackSyncDevice.");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "InitiateTrackSyncDevice");
            }
        }

        /// <summary>
        /// One file per logged-on user, named after the user, in the common data folder; calling
        /// this also creates that folder if it is missing.
        /// </summary>
        public string GetRQMDeviceCacheConfigPath()
        {
            return Path.Combine(GetCommonAppDataPath(), $"{WinUtility.GetCurrentLogedOnUser()}_DeviceCacheInfo.config");
        }

        /// <summary>
        /// Returns an empty config when the file is missing or deserializes to null, and fills in
        /// an empty Devices list when the file has none. A read or parse exception is logged, and
        /// the default object created at the start is returned.
        /// </summary>
        public RQMDeviceCacheConfig GetRQMDeviceCacheConfig()
        {
            RQMDeviceCacheConfig config = new RQMDeviceCacheConfig();

            try
            {
                var path = GetRQMDeviceCacheConfigPath();
                string streamString = string.Empty;
                if (File.Exists(path))
                {
                    StreamReader sr = new StreamReader(path);
                    config = sr.ReadToEnd().FromXMLToObject<RQMDeviceCacheConfig>();
                    sr.Close();
                }
                if (config == null)
                {
                    config = new RQMDeviceCacheConfig();
                }

                if (config.Devices == null)
                {
                    config.Devices = new List<DeviceCacheInfo>();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "PopupConfigurationManger.RQMDeviceCacheConfig intialization failed.");
            }
            return config;
        }

        /// <summary>
        /// Overwrites the per-user file with the XML form of config; a null config writes nothing.
        /// The writer is closed in finally even when serializing or writing fails.
        /// </summary>
        public void SaveRQMDeviceCacheConfig(RQMDeviceCacheConfig config)
        {
            TextWriter tw = null;
            try
            {
                var path = GetRQMDeviceCacheConfigPath();
                if (config != null)
                {
                    string strbuff = config.ToXml();
                    tw = new StreamWriter(path, false);
                    tw.Write(strbuff);
                    tw.Flush();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "PopupConfigurationManger.SaveRQMDeviceCacheConfig : Exception occured.");
            }
            finally
            {
                if (tw != null)
                {
                    tw.Close();
                }
            }
        }

        /// <summary>
        /// Returns a fixed PopupData subfolder under the machine-wide application data folder,
        /// creating it on first use so that callers can write there directly.
        /// </summary>
        public string GetCommonAppDataPath()
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "FenteMex", "PopupData");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }
    }


}
