/*
 * Runs the core of the tray popup application. It implements the application, settings, data-cache
 * callback, helper-download callback and plugin-event interfaces on one Program object. Results of
 * data-cache and preference downloads arrive through the callback methods. These update stored
 * settings, start or stop activity polling, rewrite a shell-menu config, fetch a helper package
 * when its version changes, and reload or remove plugins on a background task. Notifications from
 * those callbacks and from plugins all go through ShowNotifyMessage into the OnShowMessage
 * delegate, filtered by the balloon-tip settings. InitApplication creates the preference and
 * data-cache managers that the callbacks use, and UnInitApplication unregisters the client and
 * shuts down the pipe server and cache manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using System.Threading.Tasks;
using System.Windows;
using DalvoZa.Common.PopupApplication;
using DalvoZa.Popup.Data;
using DalvoZa.DataCache;
using System.IO;
using System.Net;
using DalvoZa.Popup.Application.NotificationIcon;
using Cyvaro.FrameWork.LogManagement;
using System.Runtime.InteropServices;

namespace DalvoZa.Popup.Application
{
    /// <summary>
    /// One object plays every role listed here, so the same instance is passed as both host and
    /// callback to the monitor thread, the helper downloader and the plugin manager.
    /// </summary>
    public class Program : IApplication, IApplicationSettings, IDataCacheCallbackHandler, IBpHelperDownloaderCallBack,DalvoZa.PluginManagement.Common.IApplicationEvents
    {
        #region Dispatch settings and balloon
        private const string g_DispacthModeNotify = "notify";
        /// <summary>
        /// Compared against the lower-cased DispathMode of each new data cache to decide whether
        /// activity polling should run.
        /// </summary>
        private const string g_strDispacthModePooling = "pooling";
        /// <summary>
        /// Interval used by ProcessPollingForOnDataCache when the data cache carries no dispatch
        /// options.
        /// </summary>
        private const int g_nDefaultPoolInterval = 3;
        /// <summary>
        /// The balloon currently shown, if any. It is assigned outside this class, and
        /// UpdateNotifyIconIfOpen clears it when updating it throws, so later status changes stop
        /// touching it.
        /// </summary>
        public FancyBalloon _currentBalloen;
        #endregion

        #region plugin private fields

        /// <summary>
        /// Created in the constructor with a factory rooted at the AppData Plugins folder. Every
        /// plugin registration, load, unload and lookup in this class goes through it.
        /// </summary>
        private DalvoZa.PluginManagement.PluginManager pluginManager;

        #endregion

        #region OnShowMessage event. This event will be raised whevenever plugin raises ShowToolTip event
        /// <summary>
        /// OnShowMessage is a public delegate field, not an event. ShowNotifyMessage invokes it,
        /// and every notification is dropped while it is null.
        /// </summary>
        public delegate  void ShowNotifyIconMessage(object sender, NotifyIconMessageArgs args);
        /// <summary>
        /// On Show message delegete
        /// </summary>
        public ShowNotifyIconMessage OnShowMessage;
        #endregion
        //Adding an orderID status dictionary which tracks the status of the orders.
        //The dictionary _orderCurrentStatus is used in GetIshiporderstatusMessage()
        private object orderStatusLock = new object();
        /// <summary>
        /// Maps order ID to its latest status text. UpdateStatus, OnCompleteOrder and
        /// GetIshiporderstatusMessage each read or write it only under orderStatusLock.
        /// </summary>
        private Dictionary<string, string> _orderCurrentStatus = new Dictionary<string, string>();
        /// <summary>
        /// Builds one line per tracked order while holding the lock, so it never enumerates while
        /// another thread adds or removes an order. It returns an empty string when nothing is
        /// tracked.
        /// </summary>
        public string GetIshiporderstatusMessage()
        {
            string strStatus = string.Empty;
            lock(orderStatusLock)
                if(_orderCurrentStatus.Count > 0)
                foreach(string key in _orderCurrentStatus.Keys)
                {
                    if (!string.IsNullOrEmpty(key))
                    {
                        // For example, key "A17" with status "Packed" adds "OrderID:A17, Packed"
                        // followed by CRLF, so the result always ends with a line break when any
                        // order is present.
                        strStatus += string.Format("OrderID:{0}, {1}", key, _orderCurrentStatus[key]) + "\r\n";
                    }
                }

            return strStatus;
        }
        /// <summary>
        /// Pushes a fresh GetExtensionStatusMessage text into the open balloon. It does nothing
        /// when no balloon is set. Any exception, including one from a missing Application.Current,
        /// is logged and drops the balloon reference.
        /// </summary>
        private void UpdateNotifyIconIfOpen()
        {

            try
            {
                // CheckAccess is false when the caller is not on the WPF dispatcher thread. The
                // balloon is a UI object, so that branch marshals the assignment with a
                // synchronous Dispatcher.Invoke.
                if (!System.Windows.Application.Current.Dispatcher.CheckAccess())
                {
                    if (_currentBalloen != null)
                    {
                        var action = new Action(() =>
                        {
                            _currentBalloen.BalloonMessage = GetExtensionStatusMessage();
                        });
                        System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, action);
                    }
                }
                else
                    if (_currentBalloen != null)
                        _currentBalloen.BalloonText = GetExtensionStatusMessage();
            }
            catch (Exception ex)
            {
                LogManager.Trace("UpdateNotifyIconIfOpen", ex);
                // Clearing the reference means a balloon that failed once is not retried on later
                // updates.
                _currentBalloen = null;
            }
        }
        /// <summary>
        /// Set to the moment this Program instance is created.
        /// </summary>
        public DateTime LastActivityCheckTime = DateTime.Now;

        /// <summary>
        /// Update status
        /// </summary>
        /// <param name="ordernumber">order number</param>
        /// <param name="status">status info of the order</param>
        public void UpdateStatus(string ordernumber, string status)
        {
            try
            {
                // A null or empty order number is ignored, so the dictionary never holds such
                // keys.
                if (string.IsNullOrEmpty(ordernumber))
                {
                    return;
                }
                lock (orderStatusLock)
                {
                    // Repeated updates for the same order replace the text. For example, "Packed"
                    // then "Shipped" for A17 leaves one entry, "Shipped".
                    if (_orderCurrentStatus.ContainsKey(ordernumber))
                        _orderCurrentStatus[ordernumber] = status;
                    else
                        _orderCurrentStatus.Add(ordernumber, status);
                }

                // The balloon refresh runs after the lock is released. Off the UI thread it blocks
                // in Dispatcher.Invoke while the UI thread re-enters GetIshiporderstatusMessage
                // and takes orderStatusLock, so holding the lock here would leave both threads
                // waiting.
                try
                {
                    UpdateNotifyIconIfOpen();
                }
                catch (Exception ex)
                {
                    LogManager.Trace("UpdateStatus", ex);
                }

            }
            catch (Exception ex)
            {
                LogManager.Trace("UpdateStatus", ex);
            }
        }
        /// <summary>
        /// Stops tracking an order. Removing an unknown ID does nothing. A null ID makes
        /// Dictionary.Remove throw ArgumentNullException, which is caught and logged. Unlike
        /// UpdateStatus, it does not refresh the balloon, so the order disappears from it at the
        /// next refresh.
        /// </summary>
        public void OnCompleteOrder(string ordernumber)
        {
            try
            {
                lock (orderStatusLock)
                    _orderCurrentStatus.Remove(ordernumber);
            }
            catch (Exception ex)
            {
                LogManager.Trace("OnCompleteOrder", ex);
            }
        }

        /// <summary>
        /// Brings the activity poller in line with a new data cache. Polling should run only when
        /// DispathMode is "pooling", at the cache's PolaingInterval. Running plus wanted updates
        /// the interval only if it changed, running but not wanted stops it, and wanted but stopped
        /// starts it. Exceptions are logged.
        /// </summary>
        private void ProcessPollingForOnDataCache(ref DataCache.DataCache dc)
        {
            try
            {
                bool bPoolingFlag = false;
                int iInterval = g_nDefaultPoolInterval;
                // With no cache or no dispatch options, bPoolingFlag stays false and the interval
                // stays at the default. A running poller is therefore stopped.
                if (dc != null && dc.DispacthOptions != null)
                {
                    iInterval = dc.DispacthOptions.PolaingInterval;
                    // ToLower makes the match case-insensitive, so "Pooling" or "POOLING" both
                    // enable polling. Any other mode, for example "notify", counts as not polling.
                    if (dc.DispacthOptions.DispathMode.ToLower() == Program.g_strDispacthModePooling)
                    {
                        bPoolingFlag = true;
                        iInterval = dc.DispacthOptions.PolaingInterval;
                    }
                   
                
                }
                bool bPollingStarted = _activityPolling.IsRunning;
               
                // Example: the cache says pooling with interval 10 while the poller runs at 3.
                // Only CurrentPollingInterval is changed to 10, and no restart takes place.
                if (bPoolingFlag && bPollingStarted != false)
                {
                    if (iInterval != _activityPolling.CurrentPollingInterval)
                    {
                        _activityPolling.CurrentPollingInterval = iInterval;
                    }
                    
                }
                else if (!bPoolingFlag && _activityPolling.IsRunning)
                {
                    LogManager.Trace("ProcessPollingForOnDataCache", TraceCategoryType.Information, "Pooling method is changed stoping the polling");
                    _activityPolling.Stop();
                }
                else if ((bPoolingFlag) && (!_activityPolling.IsRunning))
                {
                    LogManager.Trace("ProcessPollingForOnDataCache", TraceCategoryType.Information,"Polling method is changed and currently we are not running");
                    // The server address, port and type for a fresh start are read from the
                    // Program held by the running App rather than from this instance.
                    // UIController.Instance is passed as the activity callback target.
                    Program ob = ((App)System.Windows.Application.Current).ProgramInstance;
                    _activityPolling.Start(iInterval, ob.GetServerAddress(), ob.GetServerPort(),
                                                     ob.GetServerType(), UIController.Instance);
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("Program.ProcessPollingForOnDataCache", ex);
            }
        }
        /// <summary>
        /// Single gate for every notification. It accepts only NotifyIconMessageArgs and needs a
        /// subscriber on OnShowMessage. It then applies the data-cache silent mode, and after that
        /// the user's DontShowBalloenTips preference.
        /// </summary>
        public void ShowNotifyMessage(object sender, EventArgs args)
        {
            NotifyIconMessageArgs arg = args as NotifyIconMessageArgs;
            if (OnShowMessage != null && arg != null)
            {
                try
                {
                    // Silent mode from the data-cache manager wins over everything, including
                    // ForceMessage. If DataCacheManager is still null, the resulting exception is
                    // caught and logged, and nothing is shown.
                    if (this.DataCacheManager.IsBalloenTipsDisabled())
                        return;

                    // ForceMessage bypasses only the user preference, which lets connection-state
                    // changes through when the user has turned tips off.
                    if ((!UserPrefManager.DontShowBalloenTips) || arg.ForceMessage)
                        OnShowMessage(sender, arg as NotifyIconMessageArgs);
                }
                catch (Exception ex)
                {
                    LogManager.Trace("ShowNotifyMessage", ex);
                }
            }
        }
        /// <summary>
        /// Sink that plugins receive at registration. Notify-icon args are converted to the
        /// application's own message type and shown. Otherwise a settings-invoke request opens that
        /// plugin's settings dialog on the main frame.
        /// </summary>
        public void PluginNotifyMessage(object sender, EventArgs args)
        {
            DalvoZa.PluginManagement.Events.PluginNotifyIconMessageArgs arg = args as DalvoZa.PluginManagement.Events.PluginNotifyIconMessageArgs;
            if (OnShowMessage != null && arg != null)
            {
                try
                {

                    // NotificationType and Severity are mapped by enum member name through
                    // ToString and Enum.Parse. A plugin value with no same-named member throws
                    // ArgumentException, which is logged, and the message is not shown.
                    NotifyIconMessageArgs msg = new NotifyIconMessageArgs() { ForceMessage = arg.ForceMessage, IconName = arg.IconName, InvokeOnClickCommand = arg.InvokeOnClickCommand, Message = arg.Message, NotificationType = (NotifyMessageType)Enum.Parse(typeof(NotifyMessageType), arg.NotificationType.ToString()), TimeToShow = arg.TimeToShow, Title = arg.Title, Severity = (MessageSeverity)Enum.Parse(typeof(MessageSeverity), arg.Severity.ToString()) };

                    ShowNotifyMessage(sender, msg);
                }
                catch (Exception ex)
                {
                    LogManager.Trace("ShowNotifyMessage", ex);
                }
            }
            else
            {
                // This branch is also reached for notify-icon args when OnShowMessage has no
                // subscriber. The cast then yields null and nothing happens.
                var msg = args as DalvoZa.PluginManagement.Events.PluginSettingsInvokeMessageArgs;
                if (msg != null)
                {
                    UIController.Instance._mainFrame.InvokeSettingsDialog(msg.PluginIdentity, msg.Owner);
                }
            }
        }

        /// <summary>
        /// Rebuilds the shell-menu config in the AppData BralaRen\Plugins folder. It first deletes
        /// the config and all six link/send icons in bmp, png and ico form. When bEnabled is true,
        /// it writes a fresh config from one of the two templates and extracts the two .ico
        /// resources. When bEnabled is false, the menu files are left absent.
        /// </summary>
        private void ProcessMenuItemsForExternalFeatures(bool bEnabled, bool EnableShareFiles)
        {
            try
            {
                string strfolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                string folder = System.IO.Path.Combine(strfolder, @"BralaRen\Plugins");
                string path = System.IO.Path.Combine(folder, "sendfilesshell.config");
                string filename = System.IO.Path.Combine(folder, "dalsarix_link.bmp");
                // Deleting before writing means a disabled feature leaves no stale config or icons
                // behind, and an enabled one always gets current text and icons.
                if (System.IO.File.Exists(path) == true)
                    System.IO.File.Delete(path);
                if (System.IO.File.Exists(filename) == true)
                    System.IO.File.Delete(filename);
                filename = System.IO.Path.Combine(folder, "dalsarix_link.png");
                if (System.IO.File.Exists(filename) == true)
                    System.IO.File.Delete(filename);
                filename = System.IO.Path.Combine(folder, "dalsarix_link.ico");
                if (System.IO.File.Exists(filename) == true)
                    System.IO.File.Delete(filename);

                filename = System.IO.Path.Combine(folder, "dalsarix_send.bmp");
                if (System.IO.File.Exists(filename) == true)
                    System.IO.File.Delete(filename);
                filename = System.IO.Path.Combine(folder, "dalsarix_send.png");
                if (System.IO.File.Exists(filename) == true)
                    System.IO.File.Delete(filename);
                filename = System.IO.Path.Combine(folder, "dalsarix_send.ico");
                if (System.IO.File.Exists(filename) == true)
                    System.IO.File.Delete(filename);
                if (bEnabled == true)
                {
                    string sendfileaslink = ResourceManager.Instance.GetString("text_sendfilesaslink_menu");
                    string sendfilestoiship = ResourceManager.Instance.GetString("text_sendfilesto_iship_menu");
                    // The executing assembly's local file path goes into each menu item's
                    // Application element, placeholder {0}.
                    var module = new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath;
                    string sendicon = "dalsarix_send.ico";
                    string linkicon = "dalsarix_link.ico";
                    // Menu texts are placed inside XML elements, so ampersands are escaped first.
                    // For example, "Send & Share" becomes "Send &amp; Share".
                    sendfileaslink = sendfileaslink.Replace("&", "&amp;");
                    sendfilestoiship = sendfilestoiship.Replace("&", "&amp;");
                    String strsettings = string.Empty;


                    // With share enabled, both the link and send items are written. Otherwise only
                    // the send item is written, using the second template whose {1} and {2} are
                    // the send text and icon.
                    if (EnableShareFiles == true)
                        strsettings = String.Format(settingsformat, module, sendfileaslink, linkicon, sendfilestoiship, sendicon);
                    else
                        strsettings = String.Format(settingsformat_disableSednFiles, module, sendfilestoiship, sendicon);
                    System.IO.File.WriteAllText(path, strsettings);
                    string filename_send = System.IO.Path.Combine(folder, sendicon);
                    ResourceManager.Instance.WriteResourceToFile(sendicon, filename_send);
                    string filename_link = System.IO.Path.Combine(folder, linkicon);
                    // Only the .ico variants are extracted. The bmp and png names are only ever
                    // deleted here.
                    ResourceManager.Instance.WriteResourceToFile(linkicon, filename_link);
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("ProcessMenuItemsForExternalFeatures", ex);
            }

        }
        /// <summary>
        /// Applies downloaded preferences, then reports the outcome. Preferences are applied only
        /// on success with a non-null, changed set and an existing preference manager. A manual
        /// request also refreshes favourites.
        /// </summary>
        public void OnDownloadManualPreferences(PreferencesStatusFlags flags, UserPreferences prefs, DataCacheDownloadStatus Status, bool isManual)
        {
            if (prefs != null && flags.IsChanged && _prefMgr != null && Status == DataCacheDownloadStatus.Success)
            {
                _prefMgr.OnDownloadPreferences(flags, prefs);
                if (isManual)
                {
                    _dcMgr.OnManualDownLoadFav();
                }
            }


            if (_dcMgr != null)
            {
                // The result balloon is skipped in silent mode unless the user asked for the
                // download. ShowNotifyMessage still applies silent mode itself, so a manual
                // request made in silent mode also ends without a balloon.
                if (!_dcMgr.IsBalloenTipsDisabled() || isManual)
                {
                    NotifyIconMessageArgs msg = new NotifyIconMessageArgs();
                    msg.Title = ResourceManager.Instance.GetString("titile_downloadpreferences");

                    // Success keeps the default severity. NotChanged is reported as info, and the
                    // failure statuses as warnings with a connection or data-cache error text.
                    switch (Status)
                    {
                        case DataCacheDownloadStatus.Success:
                            msg.Message = ResourceManager.Instance.GetString("message_downloadpreferences_success");
                            break;
                        case DataCacheDownloadStatus.NotChanged:
                            msg.Message = ResourceManager.Instance.GetString("message_downloadpreferences_doesnotexists");
                            msg.Severity = MessageSeverity.Info;
                            break;
                        case DataCacheDownloadStatus.Timeout:
                            msg.Message = ResourceManager.Instance.GetString("message_FailedtoConnectServer");
                            msg.Severity = MessageSeverity.Warning;
                            break;
                        case DataCacheDownloadStatus.Failed:
                        case DataCacheDownloadStatus.Error:
                            msg.Message = ResourceManager.Instance.GetString("message_DataCacheError");
                            msg.Severity = MessageSeverity.Warning;
                            break;
                    }

                    msg.NotificationType = NotifyMessageType.Balloon;

                    ShowNotifyMessage(this, msg);
                }
            }
        }
        /// <summary>
        /// Passes the server's cache answer to the preference manager. When an update is available,
        /// it also stamps the current time as LastCacheRefresh.
        /// </summary>
        public void OnCacheRequestExecuted(string ServerName, bool bIsUpdateAvalible, string CacheVersion, string APLRefKey,
            string strUserDeptKey)
        {
            _prefMgr.OnDownloadDataCache(APLRefKey, strUserDeptKey, bIsUpdateAvalible, CacheVersion);

            if (bIsUpdateAvalible == true)
            {
                // GetExtensionStatusMessage reads LastCacheRefresh back through a new
                // UserApplicationSettings, so the value is taken from that settings store rather
                // than from this local instance.
                UserApplicationSettings uas = new UserApplicationSettings();
                uas.LastCacheRefresh = System.DateTime.Now.ToString();

            }
        }
        /// <summary>
        /// Processes a freshly built data cache in order. It announces receipt, records which
        /// plugin and send-files settings changed, hands the cache to the manager, stamps the
        /// refresh time, adjusts polling, checks the helper package, refreshes the shell menu and
        /// reloads plugins. Each later step has its own try so one failure does not skip the rest.
        /// </summary>
        public void OnNewDataCacheBuild(ref DataCache.DataCache dcNew)
        {
            
                           
               
                ApplicationNotifier(ResourceManager.Instance.GetString("message_Datacache_received"));
                // Both change flags are computed before OnNewDataCache receives dcNew and are kept
                // in locals for the send-files and plugin steps below.
                bool AnyPluginInfoChanged = _dcMgr.AnyPluginInfoChanged(ref dcNew);
                bool SendFilesToARCChanged = _dcMgr.SendFilesToDalsaRixChanged(ref dcNew);

                _dcMgr.OnNewDataCache(ref dcNew);
                try
                {
                    UserApplicationSettings uas = new UserApplicationSettings();
                    uas.LastCacheRefresh = System.DateTime.Now.ToString();
                }
                catch(Exception)
                {

                }
                try
                {
                    // Polling, helper and menu steps run after the manager holds the new cache;
                    // the helper step reads its enabled flag and version from the manager.
                    ProcessPollingForOnDataCache(ref dcNew);
                }
                catch (Exception ex)
                {
                    LogManager.Trace("Program.OnNewDataCacheBuild polling error", ex);
                }
                try
                {
                    ProcessBPHelperOnNewCacheDownloaded();
                }
                catch (Exception ex)
                {
                    LogManager.Trace("Program.OnNewDataCacheBuild.ProcessBPHelperOnNewCacheDownloaded", ex);
                }


                #region Send files to ARC settings
                try
                {
                    Boolean bNeedtoEnableMenu = false;
                    if (dcNew != null)
                        if (dcNew.Settings != null)
                            bNeedtoEnableMenu = dcNew.Settings.EnableSendFilesToARC;
                    string strfolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                    string folder = System.IO.Path.Combine(strfolder, @"BralaRen\Plugins");

                    string path = System.IO.Path.Combine(folder, "sendfilesshell.config");

                    System.IO.FileInfo fi = new FileInfo(path);
                    // A cache that enables the menu while the config file is missing counts as
                    // changed. This makes the config come back after it was deleted, even when the
                    // setting itself did not change.
                    if (bNeedtoEnableMenu && (!fi.Exists))
                        SendFilesToARCChanged = true;


                    bool EnableShareFiles=false;
                    if (dcNew != null)
                        if (dcNew.Settings != null)
                            EnableShareFiles = dcNew.Settings.EnableShareFilesUsingPopup;
                    // The menu files are rewritten only on a change, so an unchanged cache leaves
                    // them as they are.
                    if (SendFilesToARCChanged)
                        ProcessMenuItemsForExternalFeatures(bNeedtoEnableMenu, EnableShareFiles);

                }
                catch (Exception ex)
                {
                    LogManager.Trace("ProcessSendFilestoARC", ex);
                }
                #endregion

                try
                {
                    // Plugins are touched only when the manager reports a plugin change. An empty
                    // or missing plugin list removes every active plugin.
                    if (AnyPluginInfoChanged)
                    {
                        if (dcNew.ExternalPlugins != null && dcNew.ExternalPlugins.Any())
                        {
                            LogManager.Trace("Program.OnNewDataCacheBuild", TraceCategoryType.Information, "Found plugins. Proceeding with ReloadPlugins");

                            // The plugins are copied into a new list that both ReloadPlugins and
                            // RemoveExceptPlugins use inside the task, after this method returns.
                            var pluginList = new System.Collections.Generic.List<DalvoZa.PluginManagement.BPPlugin>();

                            dcNew.ExternalPlugins.ToList().ForEach(p => { pluginList.Add(p); });

                            // Reload runs on a background task, so this callback returns without
                            // waiting for plugin loading. Exceptions inside the task are not
                            // caught by the surrounding catch; ReloadPlugins and RemovePlugins log
                            // their own failures.
                            Task.Factory.StartNew(() =>
                            {
                                LogManager.Trace("Program.OnNewDataCacheBuild", TraceCategoryType.Information, "Loading these plugins: " + string.Join(",", pluginList.Select(p => p.Name).ToArray()));
                                ReloadPlugins(pluginList);
                                RemoveExceptPlugins(pluginList);

                            });
                        }
                        else
                        {
                            // With no plugins in the cache, Except over an empty list keeps every
                            // active plugin, and all of them are removed.
                            RemoveExceptPlugins(new List<DalvoZa.PluginManagement.BPPlugin>());
                        }
                    }

                }
                catch (Exception ex)
                {
                    LogManager.Trace("OnNewDataCacheBuild", TraceCategoryType.Exception, ex.ToString());
                }
        }

        /// <summary>
        /// Reports the result of a cache request and tracks connection state. A balloon is shown
        /// for manual requests, or for automatic ones outside silent mode. An automatic NotChanged
        /// stays quiet. Any change between connected and failed forces an error balloon.
        /// </summary>
        public void OnDataCacheRequestCompleted(DataCacheDownloadStatus Status, bool isManualUpdate)
        {
            bool bShowNotifyIcon = false;
            bool bConnectStatus = false;
            NotifyIconMessageArgs msg = new NotifyIconMessageArgs();
            try
            {
               
               
                bool bIsSilentMode = _dcMgr.IsBalloenTipsDisabled();
                if (isManualUpdate)
                    bShowNotifyIcon = true;
                else
                    bShowNotifyIcon = (!bIsSilentMode);
                msg.Title = ResourceManager.Instance.GetString("title_datacacheupdate");
                msg.NotificationType = NotifyMessageType.Balloon;
                if (Status == DataCacheDownloadStatus.Success)
                {
                    msg.Message = ResourceManager.Instance.GetString("message_newcachedownloaded");
                    bConnectStatus = true;
                    msg.IconName = IconConnected;
                }
                else if (Status == DataCacheDownloadStatus.NotChanged)
                {
                    msg.Message = ResourceManager.Instance.GetString("message_NoUpdateAvalible");
                    bConnectStatus = true;
                    msg.IconName = IconConnected;
                    // A routine "no update" from the timer would otherwise pop up on every check,
                    // so it is suppressed unless the user asked.
                    if (!isManualUpdate)
                    {
                        if (bShowNotifyIcon)
                            bShowNotifyIcon = false;
                    }
                }

                else if (Status == DataCacheDownloadStatus.Timeout || Status == DataCacheDownloadStatus.Failed)
                {
                    msg.Message = ResourceManager.Instance.GetString("message_FailedtoConnectServer");
                    msg.NotificationType = NotifyMessageType.Error;
                    msg.IconName = IconFaildToConnect;
                    msg.Severity = MessageSeverity.Warning;
                    bConnectStatus = false;
                }
                else
                {
                    msg.Message = ResourceManager.Instance.GetString("message_DataCacheError");
                    msg.Severity = MessageSeverity.Warning;
                    bConnectStatus = false;
                    msg.IconName = IconFaildToConnect;
                }

                // LastServerConnectedStatus starts true. So the first failure, for example a
                // Timeout, flips it to false and forces a message, and the next Success flips it
                // back and forces again. Repeated failures stay quiet unless manual.
                if (bConnectStatus != LastServerConnectedStatus)
                {
                    LastServerConnectedStatus = bConnectStatus;
                    msg.NotificationType = NotifyMessageType.Error;
                        bShowNotifyIcon = true;
                    msg.ForceMessage = true;
                }
                if(bShowNotifyIcon)
                    ShowNotifyMessage(this, msg);
            }
            catch (Exception ex)
            {
                LogManager.Trace("Program.OnDataCacheRequestCompleted", ex);
            }
        }

        /// <summary>
        /// Downloads the helper package after a new cache when the helper is enabled and the server
        /// version is non-empty. It downloads when that version differs from the locally recorded
        /// one, or when the versions match but the helper files are missing.
        /// </summary>
        private void ProcessBPHelperOnNewCacheDownloaded()
        {
            try
            {
                bool doDownload = false;
                if (!_dcMgr.IsBPHelperEnabled())
                {
                    LogManager.TraceEx("ProcessBPHelperOnNewCacheDownloaded", "BpHelper is not enabled");
                    return;
                }

                UserApplicationSettings uas = new UserApplicationSettings();
                string strBphv = uas.BPHelperVersion;
                string strBphvNew = _dcMgr.GetBPHelperVersion();

                // Example: local "" with server "" is ignored. Local "" with server "2.1"
                // downloads, since the strings differ. Local "2.1" with server "2.1" downloads
                // only if the files are gone.
                if (string.IsNullOrEmpty(strBphv) && string.IsNullOrEmpty(strBphvNew))
                {
                    LogManager.TraceEx("ProcessBPHelperOnNewCacheDownloaded", "empty version local and server ignoring the request");
                    return;
                }
                if (string.IsNullOrEmpty(strBphvNew))
                {
                    LogManager.TraceEx("ProcessBPHelperOnNewCacheDownloaded", "new version is empty ignoring");
                    return;
                }

                if (strBphv != strBphvNew)
                {
                    LogManager.Trace("Program.ProcessBPHelperOnNewCacheDownloaded", TraceCategoryType.Information, 
                        "BP Helperversion changed processing download cv = " + strBphv + " nv =" + strBphvNew);
                    doDownload = true;
                }
                else if (!BPHelperWrapper.IsHelperFilesExists())
                {
                    LogManager.Trace("Program.ProcessBPHelperOnNewCacheDownloaded", TraceCategoryType.Information, 
                        "BpHelper not exists in temppath downloading");
                    doDownload = true;
                }
                if(doDownload)
                    BPHelperDownloader.DownloadAync(this, this);
            }
            catch (Exception ex)
            {
                LogManager.Trace("Program.ProcessBPHelperOnNewCacheDownloaded", ex);
            }

        }

        /// <summary>
        /// Records the helper version only on success. After a failed download the stored version
        /// still differs from the server's, so the next new cache tries again.
        /// </summary>
        public void OnNewHelperDownloaded(DataCacheDownloadStatus status,
                                                        string version)
        {
            try
            {
                LogManager.Trace("Program.Onewhelperdownloaded", TraceCategoryType.Information, "status=" + status.ToString() 
                    + " v=" + version);
                if (status == DataCacheDownloadStatus.Success)
                {
                    UserApplicationSettings uas = new UserApplicationSettings();
                    uas.BPHelperVersion = version;
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("Program.OnNewHelperDownloaded", ex);
            }
        }


        /// <summary>
        /// Adapter given to plugins as a credential-check callback. It returns null when
        /// authentication fails or throws. CardID is passed through as CustomMessage.
        /// </summary>
        public DalvoZa.PluginManagement.Common.AuthenticationContext GetAuthenticationContext(string EmailAddress, string password)
        {
            AuthenticateUserResponse userresp = AuthenticateUser(EmailAddress, password);
            if (userresp == null)
            {
                return null;
            }

            return new DalvoZa.PluginManagement.Common.AuthenticationContext() { Firstname = userresp.Firstname, LastName = userresp.LastName, UserName = userresp.UserName, CustomMessage = userresp.CardID };


        }

        /// <summary>
        /// Checks an email and password against the configured server using the current connection
        /// type, address and port. Any exception is logged and reported as null rather than thrown.
        /// </summary>
        public AuthenticateUserResponse AuthenticateUser(string EmailAddress, string password)
        {
            AuthenticateUserResponse userresp = null;
            try
            {
                DataCache.AuthenticateUser webc = new AuthenticateUser((DataCache.EnumServerConnectionType)GetServerType(), GetServerAddress(), GetServerPort());

                userresp =  webc.AuthenticateEmail(EmailAddress, password);
            }
            catch (Exception ex)
            {
                LogManager.Trace("AuthenticateUser", ex);

            }
            return userresp;
        }

        /// <summary>
        /// Returns the locally recorded helper version, the same value
        /// ProcessBPHelperOnNewCacheDownloaded compares with the server's.
        /// </summary>
        public string GetBPHelperVersion()
        {
            UserApplicationSettings uas = new UserApplicationSettings();
          
                return uas.BPHelperVersion;
           
        }

        #region IApplication Members
        /// <summary>
        /// Activity callbacks are routed to the UI controller singleton, not to this object.
        /// </summary>
        public object GetActivityCallbackNotifier()
        {
            return UIController.Instance;
        }
        /// <summary>
        /// display balloon tip
        /// </summary>
        /// <param name="MessageType"></param>
        /// <param name="Title"></param>
        /// <param name="Message"></param>
        /// <returns></returns>
        public bool ShowBalloonTip(EnumPopupUserMessage MessageType, string Title, string Message)
        {

            return false;
        }
        /// <summary>
        /// input error encountered
        /// </summary>
        /// <param name="eErrorInfo"></param>
        /// <returns></returns>
        public bool OnError(string ModuleName, Exception eErrorInfo)
        {
            return false;
        }

        public object GetAPL()
        {
            return _prefMgr.GetAPL();
        }

        public string GetServerAddress()
        {
            return SettingsReader.GetServerAddress();
        }

        public string GetTempPath()
        {
            return SettingsReader.GetApplicationTempPath();
        }

        public string GetAppDataPath()
        {
            return SettingsReader.GetAppDataPath();
        }

        /// <summary>
        /// A configured port of zero or below falls back to 80. For example, an unset port read as
        /// 0 yields 80, while 8443 is returned unchanged.
        /// </summary>
        public int GetServerPort()
        {
            int nPort = SettingsReader.GetServerPort();
            if (nPort <= 0)
                nPort = 80;
            return nPort;
        }

        public string GetVersion()
        {
            return SettingsReader.GetApplicationVersion();
        }

        /// <summary>
        /// Returns the connection type as an int. No setter is shown, so it stays at ServerGateway.
        /// </summary>
        public int GetServerType()
        {
            return (int)_ServerConnectionType;
        }

        public int GetClientPort()
        {
            return SettingsReader.GetPopupPort();
        }

        public string GetDataCacheVersion()
        {
            return _dcMgr.GetDataCacheVersion();
        }

        public string GetAPLRefKey()
        {
            return _prefMgr.GetAPLRefKey();
        }

        public string GetPreferenceRefKey()
        {
            return _prefMgr.GetUserDetailsRefKey();
        }

        public int GetCacheInterval()
        {
            return _dcMgr.GetCacheRefershInterval();
        }

        public string GetInstallPath()
        {
            return SettingsReader.GetInstallPath();
        }

        public string GetPluginDownloadPath()
        {

            // The plug-ins are unpacked where the PluginFactory (constructor) loads them from.
            string servicepath = GetAppDataPath();

            return System.IO.Path.Combine(servicepath, DalvoZa.Common.URI.PLUGIN_FOLDER_NAME);
        }




        #endregion

        #region DalvoZa.PluginManagement.Common.IApplicationEvents Members
        /// <summary>
        /// Plugins subscribe to these events. ModuleEvent raises OnModuleEvent and ActivateEvent
        /// raises OnActivateEvent, each handler by handler.
        /// </summary>
        public event EventHandler OnApplicationStart;

        public event EventHandler OnApplicationClose;

        public event EventHandler OnModuleInitalize;

        public event EventHandler OnModuleMenuClicked;

        public event EventHandler OnModuleEvent;

        public event EventHandler OnActivateEvent;
        #endregion

        /// <summary>
        /// Builds the balloon text from three parts joined with CRLF: the application version, the
        /// last refresh time followed by the order lines, and the loaded plugins' status lines when
        /// plugins are initialized. Example: no refresh recorded and no orders gives the refresh
        /// label followed by "--", and an empty third part.
        /// </summary>
        public string GetExtensionStatusMessage()
        {
            string strLastCacheRefershTime = (new UserApplicationSettings()).LastCacheRefresh;
            if (string.IsNullOrEmpty(strLastCacheRefershTime))
                strLastCacheRefershTime = "--";
            var ordersstatus=GetIshiporderstatusMessage();
            // A leading CRLF puts the order list on its own lines below the refresh time, instead
            // of straight after it.
            if (!string.IsNullOrEmpty(ordersstatus))
                ordersstatus = "\r\n" + ordersstatus;
            return String.Join("\r\n", "Abacus Popup v" + GetVersion(),ResourceManager.Instance.GetString("text_lastdatacacherefreshtime") +
                strLastCacheRefershTime +ordersstatus, 
                pluginManager.IsInitialized == true ? String.Join("\r\n", pluginManager.LoadedPluginStatusMessages) : "");
        }
        public bool PluginsInitialized
        {
            get 
            {
                return pluginManager.IsInitialized;
            }
        }
        public bool AnyPluginVisible
        {
            get { return pluginManager.IsAnyPluginVisible; }
        }

        /// <summary>
        /// Brings the plugin manager in line with the given list. On first use it registers the
        /// handshake and adds plugin UI on the main frame's dispatcher thread, waiting for it. If
        /// EngagePlugins reports a new plugin, a good registration restarts the application, and a
        /// failed one keeps running and removes the bad plugins.
        /// </summary>
        private void ReloadPlugins(IList<DalvoZa.PluginManagement.BPPlugin> plugins)
        {
            bool pluginRegistrationStatus = true;
            if (!pluginManager.IsInitialized)
            {
                // Dispatcher.Invoke is synchronous, so pluginRegistrationStatus holds the
                // handshake result before EngagePlugins runs on this background thread.
                UIController.Instance._mainFrame.Dispatcher.Invoke(new Action(()=>{
                pluginRegistrationStatus=RegisterPluginHandshake(plugins);
                UIController.Instance._mainFrame.AddPlugins(); }));
            }
            try
            {
                var loadStatus = pluginManager.EngagePlugins(plugins, this);
                if (loadStatus == DalvoZa.PluginManagement.PluginManager.PluginLoadStatus.NewPluginRecieved)
                {
                    
                    LogManager.Trace("Program.ReloadPlugins", TraceCategoryType.Information, "new plugin received closing the application");

                    // When registration succeeded, StopApplication ends the process, and nothing
                    // after it runs.
                    if (pluginRegistrationStatus)
                    {
                        ApplicationNotifier(ResourceManager.Instance.GetString("message_plugin_Stop"));
                        StopApplication();
                    }
                    else
                    {
                        ApplicationNotifier(ResourceManager.Instance.GetString("message_badplugin_noStop"));
                        LogManager.Trace("Program.ReloadPlugins", TraceCategoryType.Problem, "Application tried to load a bad plugin. Application will not restart");
                        RemovePlugins(pluginManager.BadPlugins);
                    }
                }
                else
                {
                    LogManager.Trace("Program.ReloadPlugins", TraceCategoryType.Information, "No new plugin received.");

                }
            }
            catch (Exception ex)
            {

                LogManager.Trace("Program.ReloadPlugins", TraceCategoryType.Exception, ex.ToString());
            }
        }
        /// <summary>
        /// Only when plugins are initialized: deletes each plugin's AppData Plugins folder named
        /// after its AssemblyName, then unregisters the plugins and removes their UI on the
        /// dispatcher thread.
        /// </summary>
        private void RemovePlugins(IEnumerable<DalvoZa.PluginManagement.BPPlugin> plugins)
        {
            // The sequence may be a deferred Except query. It is then evaluated again here for
            // logging, for deletion and inside UnRegisterPluginHandshake.
            LogManager.Trace("Program.RemovePlugins", TraceCategoryType.Information, "Removing these plugins: " + string.Join(",", plugins.Select(p => p.Name).ToArray()));
            if (pluginManager.IsInitialized)
            {
                try
                {

                    plugins.ToList().ForEach((p) =>
                    {
                        // Folders are deleted recursively. A plugin without a folder is skipped,
                        // and an IO failure aborts the rest and is logged.
                        if (Directory.Exists(System.IO.Path.Combine(GetAppDataPath(), "Plugins", p.AssemblyName)))
                        {
                            Directory.Delete(System.IO.Path.Combine(GetAppDataPath(), "Plugins", p.AssemblyName), true);
                        }

                    });

                    UIController.Instance._mainFrame.Dispatcher.Invoke(new Action(() =>
                   {
                       UnRegisterPluginHandshake(plugins);
                       UIController.Instance._mainFrame.RemovePlugins();
                   }));

                }
                catch (Exception ex)
                {

                    LogManager.Trace("Program.RemovePlugins", TraceCategoryType.Exception, ex.ToString());
                }
            }
        }
        /// <summary>
        /// Removes every active plugin not in the given list. For example, active {A, B, C} with
        /// list {A, C} removes B.
        /// </summary>
        private void RemoveExceptPlugins(IEnumerable<DalvoZa.PluginManagement.BPPlugin> plugins)
        {
            RemovePlugins(pluginManager.ActivePlugins.Except(plugins));
        }
        private void NotifiyServerForImmediteRelaunch()
        {
            try
            {
                string url = @"http://localhost:" + GetClientPort().ToString() + "/launch_popup";

                Cyvaro.FrameWork.MPTHTTPCleint mh = new Cyvaro.FrameWork.MPTHTTPCleint();
                mh.HTTPMethod = "POST";
                Cyvaro.FrameWork.MPTHTTPCleint.MPTHTTPCleintResponse resp = mh.SendRequest(url, null);
                if (resp.HttpStatusCode != HttpStatusCode.OK)
                {
                    LogManager.Trace("NotifiyServerForImmediteRelaunch", TraceCategoryType.Problem, "failed url=" + url + " retcode=" + resp.HttpStatusCode.ToString());

                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("p.NotifiyServerForImmediteRelaunch", ex);
            }
        }

        /// <summary>
        /// Shuts the process down after requesting a relaunch, so a newly received plugin is picked
        /// up on the next start.
        /// </summary>
        private void StopApplication()
        {
            try
            {
                NotifiyServerForImmediteRelaunch();
                SingleInstanceManager.CheckForSingleInstance(true);
                // Environment.Exit ends the process with code 0, so the relaunch request and the
                // single-instance call must come before it.
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                LogManager.Trace("Program.StopApplication", TraceCategoryType.Exception, ex.ToString());
            }

        }

        /// <summary>
        /// Register plugin handshake
        /// </summary>
        private bool RegisterPluginHandshake(IList<DalvoZa.PluginManagement.BPPlugin> plugins)
        {


            // Gives the manager this host, PluginNotifyMessage as the message sink, a snapshot of
            // the user context and GetAuthenticationContext as a callback. The bool result decides
            // in ReloadPlugins whether a new plugin triggers a restart.
            return pluginManager.RegisterExtensions(this, new EventHandler(this.PluginNotifyMessage), this.GetUserContext(), this.GetAuthenticationContext, plugins);

        }

        private void UnRegisterPluginHandshake(IEnumerable<DalvoZa.PluginManagement.BPPlugin> plugins)
        {
            // Unloads using the same host and sink as at registration.
            pluginManager.UnLoadExtensions(this, new EventHandler(this.PluginNotifyMessage), plugins);

        }


        /// <summary>
        /// Opens a plugin's window by raising the activate event, on the main frame's dispatcher
        /// thread, only for the plugin whose identity matches name.
        /// </summary>
        public void ShowExtensionDialog(string name)
        {

            UIController.Instance._mainFrame.Dispatcher.Invoke(new Action(() =>
            {


                // Passes the main frame's Left and Top as the position, plus a handler so
                // PluginVisibilityChanged can hide or restore the main frame as the plugin window
                // shows or hides.
                ActivateEvent(new DalvoZa.PluginManagement.Events.ActivateInfoEventArg(UIController.Instance._mainFrame.Left, UIController.Instance._mainFrame.Top, false)
                {
                    VisibleChangedHandler = new System.Windows.DependencyPropertyChangedEventHandler(PluginVisibilityChanged)
                }, name);

            })
                );
        }
        /// <summary>
        /// While a plugin window is visible, the settings window and main frame are hidden. When it
        /// hides, the main frame returns only if activities are pending and the UI is not snoozed.
        /// </summary>
        void PluginVisibilityChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            var window = sender as System.Windows.Window;
            if (window != null)
            {
                if (window.IsVisible)
                {
                    UIController.Instance.HideSettingsWindow();
                    UIController.Instance._mainFrame.Hide();
                }
                else
                {
                    if (UIController.Instance._mainFrame.HasAnyPendingActivities && !UIController.Instance.IsSnoozed)
                        UIController.Instance._mainFrame.Show();
                }

            }
        }
        /// <summary>
        /// Returns null for an unknown plugin name; otherwise it returns that plugin's
        /// UserSettingsControl, which may itself be null.
        /// </summary>
        public System.Windows.Controls.UserControl GetPluginSettings(string name)
        {
            var plugin = pluginManager.GetPlugin(name);
            if (plugin == null)
                return null;
            else
                return plugin.UserSettingsControl;


        }

        public IEnumerable<DalvoZa.PluginManagement.BPPlugin> LoadedPlugins
        {
            get { return pluginManager.ActivePlugins; }
        }
        /// <summary>
        /// App-data and temp paths are always filled in. User name, PIN, names and email are added
        /// only when the preference manager has user details; otherwise they stay unset and a
        /// problem is logged.
        /// </summary>
        private DalvoZa.PluginManagement.Common.UserContext GetUserContext()
        {
            var useDetails = _prefMgr.GetUserDetails();
            var ctx = new DalvoZa.PluginManagement.Common.UserContext() { AppDataPath = this.GetAppDataPath(), TempPath = GetTempPath() };
            if (useDetails != null)
            {
                ctx.UserName = useDetails.UserName;
                ctx.Pin = useDetails.PIN;
                ctx.FirstName = useDetails.FirstName;
                ctx.LastName = useDetails.LastName;
                ctx.Email = useDetails.Email;
                LogManager.Trace(string.Format("Loading plugin with Userdetails: UserName={0},FirstName={1},LastName={2},Email={3},TempPath={4}",
  ctx.UserName, ctx.FirstName, ctx.LastName, ctx.Email, ctx.AppDataPath), TraceCategoryType.Information);
            }
            else
            {
                LogManager.Trace("Userdetails not found", TraceCategoryType.Problem);
            }
            return ctx;
        }
        /// <summary>
        /// Logs the text, then shows it as a balloon with the default title. It goes through
        /// ShowNotifyMessage, so silent mode and user preferences can still suppress it.
        /// </summary>
        private void ApplicationNotifier(string message)
        {
            LogManager.Trace("Program.ApplicationNotifier", TraceCategoryType.Information, message);
            ShowNotifyMessage(this, new NotifyIconMessageArgs()
           {
               Title = ResourceManager.Instance.GetString("default_title_baloon_notification"),
               Message = message,
               NotificationType = NotifyMessageType.Balloon
           }
                    );


        }
        public void ModuleEvent(EventArgs args,string pluginidentity=null )
        {
           
            // The "dalsarix" identity (any case) is handled in-process for Explorer menu requests
            // and is never passed on to plugin handlers.
            if (string.Compare("dalsarix", pluginidentity, true) == 0)
            {
                ProcessdalsaRixExplorerRequest(args);
                return;
            }
            if (OnModuleEvent != null)
            {
                // Without an identity, every handler runs. With one, only handlers whose target
                // object is that plugin run. Each handler has its own try, so one plugin throwing
                // does not stop the others.
                foreach (EventHandler handler in OnModuleEvent.GetInvocationList())
                {
                    try
                    {
                        if (pluginidentity == null)
                        {
                            handler.Invoke(this, args);
                        }
                        else
                        {
                            var p = pluginManager.GetPlugin(pluginidentity);
                            if (handler.Target == p)
                            {
                                handler.Invoke(this, args);

                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.Trace("Program.ModuleEvent", TraceCategoryType.Exception, ex.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Win32 shell change-notification entry point, used only to ask Explorer to refresh before
        /// an Explorer menu request is processed.
        /// </summary>
        [DllImport("Shell32.dll", CharSet = CharSet.Auto)]
        private static extern int SHChangeNotify(int eventId, int flags, IntPtr item1, IntPtr item2);
        /// <summary>
        /// Handles an Explorer menu request. Key "i" names a text file listing the selected paths,
        /// one per line, and key "v" is the verb. "link" shares the files after a Yes/No
        /// confirmation. Any other verb queues them as file-only activities for dispatch.
        /// </summary>
        private void ProcessdalsaRixExplorerRequest(EventArgs args)
        {
            try
            {
                // Both pointers are zero, so no specific item is named. A failure here is logged
                // and the request still goes ahead.
                SHChangeNotify(0x08000000, 0x1000, IntPtr.Zero, IntPtr.Zero);
            }
            catch(Exception ex)
            {
                LogManager.Trace("ProcessdalsaRixExplorerRequest refresh explorer exception", ex);
            }
            try
            {
                string filesfolder = string.Empty;
                string[] files = null;
                DalvoZa.Data.DalsaRixRequest req = null;
                // A direct cast, so args of any other type throw InvalidCastException, which the
                // outer catch logs.
                DalvoZa.PluginManagement.Events.FileSystemInfoEventArg data = (DalvoZa.PluginManagement.Events.FileSystemInfoEventArg)args;
                if (data != null)
                {
                    filesfolder = data.GetValue("i");
                    if (File.Exists(filesfolder))
                    {
                        var strfileslist = File.ReadAllLines(filesfolder);
                        // An empty list file ends the request, and nothing is shared or queued.
                        if (strfileslist == null || strfileslist.Length<=0)
                        {
                            LogManager.Trace("ProcessdalsaRixExplorerRequest", TraceCategoryType.Problem, "invalid files list");
                            return;
                        }
                        List<string> fileslist = new List<string>();
                        foreach (string strvalue in strfileslist)
                        {
                            // Folders are expanded to all files beneath them. For example, a
                            // selected folder holding "a.pdf" and "sub\b.txt" adds both, while a
                            // plain file path is added as listed.
                            var attr=File.GetAttributes(strvalue);
                            if (attr.HasFlag(FileAttributes.Directory))
                            {
                                foreach (string f in Directory.EnumerateFiles(strvalue, "*.*", SearchOption.AllDirectories))
                                {
                                    FileInfo fileInfo = new FileInfo(f);
                                    // Files without an extension, such as "README", are skipped
                                    // during folder expansion. Directly selected files are kept
                                    // regardless.
                                    if (!string.IsNullOrEmpty(fileInfo.Extension))
                                    {
                                        fileslist.Add(fileInfo.FullName);
                                    }

                                }
                                
                            }
                            else
                                fileslist.Add(strvalue);
                        }
                        files = fileslist.ToArray();
                    }
                }
                string strVerb = data.GetValue("v");

                // Partner key, service URL, user and account for the share request all come from
                // the current data-cache manager.
                req = new DalvoZa.Data.DalsaRixRequest();
                req.PartnerTokenKey = _dcMgr.Iship_PartnetID;
                req.ServiceURL = _dcMgr.Iship_ServiceURL;
                req.PWPUserID = _dcMgr.Iship_User;
                req.PWPAccountID = _dcMgr.Iship_AccountId;

                // The verb comparison ignores case, so "Link" also shares.
                if (string.Compare(strVerb, "link", true) == 0)
                {
                    req.RequestType = DalvoZa.Data.iShipRequestType.Share;
                    req.FilesList = files.ToList();
                    try
                    {
                        string warning = ResourceManager.Instance.GetString("sendfiles_aslink_conformation_msg");
                        // Answering No ends the request without sharing. A failure during sharing
                        // is logged, and the method returns either way.
                        if (ModalDialog.ShowMessageDialog(warning, UIController.Instance._mainFrame,
                                ModalDialog.ModalButtons.YesNo, false, ModalDialog.Severity.Question) == false)
                            return;
                        DalsaRixHandler.HandleRequest(req);
                    }
                    catch (Exception ex)
                    {
                        LogManager.Trace("share files as link", ex);
                    }
                    return;

                }

                {
                    // Any verb other than "link", such as "send", builds an add request naming the
                    // configured server as sender. The server address serves as both name and IP.
                    var dispatchreq = new DalvoZa.Data.ActivityDispatchRequest();
                    dispatchreq.Sender = new DalvoZa.Data.SenderInfo();
                    dispatchreq.Sender.Name = this.GetServerAddress();
                    dispatchreq.Sender.IPAddress = this.GetServerAddress();
                    dispatchreq.Sender.Port = this.GetServerPort();
                    dispatchreq.List = new DalvoZa.Data.ActivityDispatchList();
                    dispatchreq.List.Activities = new List<DalvoZa.Data.ActivityDispatch>();
                    dispatchreq.RequestType = DalvoZa.Data.RequestType.Add;
                    foreach (var file in files)
                    {
                        var activity = new DalvoZa.Data.ActivityDispatch();
                        activity.LocalFilePath = file;
                        // Each file is pre-marked as matched and file-only, so it is queued as a
                        // ready activity that is not tied to any other activity.
                        activity.State = DalvoZa.Data.ActivityState.Matched;
                        activity.StatusEnum = DalvoZa.Data.eActivityStatus.Matched;
                        activity.IsFileOnlyActivity = true;
                        dispatchreq.List.Activities.Add(activity);
                    }

                    // Adding to the UI controller's queue submits the request, and nothing is sent
                    // from this method.
                    UIController.Instance.Queue.Add(dispatchreq);
                    LogManager.Trace("SnedFilesfromExplorer", TraceCategoryType.Information, "Request Submitted");
                }

                

            }
            catch (Exception ex)
            {
                LogManager.Trace("ProcessdalsaRixExplorerRequest", ex);
            }
        }
        /// <summary>
        /// Same per-handler dispatch and error isolation as ModuleEvent, but for OnActivateEvent
        /// and without any identity handled in-process.
        /// </summary>
        public void ActivateEvent(EventArgs args, string pluginidentity = null)
        {

            if (OnActivateEvent != null)
            {
                foreach (EventHandler handler in OnActivateEvent.GetInvocationList())
                {
                    try
                    {
                        if (pluginidentity == null)
                        {
                            handler.Invoke(this, args);
                        }
                        else
                        {
                            var p = pluginManager.GetPlugin(pluginidentity);
                            if (handler.Target == p)
                            {
                                handler.Invoke(this, args);

                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.Trace("Program.ActivateEvent", TraceCategoryType.Exception, ex.ToString());
                    }
                }
            }
        }
        public string GetCurrentLoggedOnUser()
        {
            return Cyvaro.FrameWork.MPUtility.GetCurrentLoggedOnUserName();
        }
        #region DataCacheManager
        private DataCacheManager _dcMgr;
        /// <summary>
        /// get the refenrece to the  datacache manager
        /// </summary>
        public DataCacheManager DataCacheManager
        {
            get
            {
                return _dcMgr;
            }
        }

        /// <summary>
        /// init the base datacachemanager
        /// </summary>
        private void InitDataCacheManager()
        {
            // Init runs on the new instance right away. If it throws, InitApplication logs it but
            // _dcMgr keeps the instance.
            _dcMgr = new DataCacheManager();
            _dcMgr.Init();
        }


        #endregion
        #region DataCache Download
        DalvoZa.DataCache.DataCacheMonitorThread _dcThread;
        /// <summary>
        /// init the datacache monitoring thread.
        /// </summary>
        /// <returns></returns>
        private bool InitDataCacheMonitorThread()
        {
            // Starts the monitor with this object as both application and callback handler, and
            // returns whether the thread started.
            _dcThread = new DalvoZa.DataCache.DataCacheMonitorThread();
            return _dcThread.Start(this, this);
        }
        #endregion
        #region Preferences Management
        UserPreferenceManager _prefMgr;

        public UserPreferenceManager UserPrefManager
        {
            get
            {
                return this._prefMgr;
            }
        }

        private void InitUserPreferences()
        {

            // As with the cache manager, the field is set before Init runs.
            _prefMgr = new UserPreferenceManager();
            _prefMgr.Init();
        }
      
        private void OnCompleteDownloadPreferences(object sender, NotifyIconMessageArgs args)
        {
        }
        #endregion
       

        private ObmeTro _NamedPipeServer;
        /// <summary>
        /// Starts the application in order: optionally Explorer, then preferences, UI, data-cache
        /// manager and the pipe server. The return value is only whether the pipe server started,
        /// so failures in earlier steps do not change it.
        /// </summary>
        public bool InitApplication()
        {
          
            LogManager.Trace("Program.InitApplication", TraceCategoryType.Information, "Start InitApplication");
            bool bStartedStartNamedPipeServer = false;
            try
            {
                try
                {
                    // A failure launching Explorer is swallowed without logging.
                    if (SettingsReader.GetStartExplorer())
                    {
                        ExplorerHelper.StartExplorer();
                    }
                }
                catch (Exception)
                {
                }

                try
                {
                    InitUserPreferences();
                }
                catch (Exception ex)
                {
                    LogManager.Trace("Program.InitApplication-Fav", ex);
                }

                // Unlike the steps around it, this call has no own try. If it throws, the cache
                // manager and pipe server are never started, and the method returns false.
                UIController.Instance.InitApplicationUI();
                 
                try
                {
                    InitDataCacheManager();
                }
                catch (Exception ex)
                {
                    LogManager.Trace("Program.InitApplication-DataCache", ex);
                }
                try
                {
                    bStartedStartNamedPipeServer = StartNamedPipeServer();
                }
                catch (Exception ex)
                {
                    LogManager.Trace("Program.InitApplication-namedpipeserver", ex);
                }
                LogManager.Trace("Program.InitApplication", TraceCategoryType.Information, "Named piper server status = ", bStartedStartNamedPipeServer.ToString());
               
            }
            catch (Exception ex)
            {
                LogManager.Trace("Program.InitApplication", ex);
            }
           
            LogManager.Trace("Program.InitApplication", TraceCategoryType.Information, "End InitApplication");
            return bStartedStartNamedPipeServer;
        }

        /// <summary>
        /// Shuts down in order: unregister from the server, stop the pipe server, then uninit the
        /// cache manager. Each step is isolated, and the result reflects only the pipe server stop.
        /// </summary>
        public bool UnInitApplication()
        {
            try
            {
                bool bStatus = false;
                try
                {
                    UnRegisterClient();
                }
                catch (Exception ex)
                {
                    LogManager.Trace("unregister cleint", ex);
                }

                try
                {
                    bStatus = StopNamedPipeServer();
                    LogManager.Trace("Program.UnInitApplication", TraceCategoryType.Information, "StopNamedPipeServer status = ", bStatus.ToString());
                }
                catch (Exception ex)
                {
                    LogManager.Trace("UnInitApplication.StopNamedPipeServer", ex);
                }
                

                try
                {
                    _dcMgr.Uninit();
                }
                catch (Exception ex)
                {
                    LogManager.Trace("UnInitApplication.StopDataCacheThread", ex);
                }
               

                return bStatus;
            }
            catch (Exception ex)
            {
                LogManager.Trace("Program.UnInitApplication", ex);
            }

            return false;
         }
        /// <summary>
        /// Unregisters this client's popup port from the configured server as a gateway connection.
        /// Any failure is ignored without logging, so shutdown and logoff are never blocked by it.
        /// </summary>
        public void UnRegisterClient()
        {
            try
            {
                DataCache.RegisterClient rc = new RegisterClient(GetServerAddress(), GetServerPort(), DataCache.EnumServerConnectionType.ServerGateway, string.Empty, GetClientPort());
                rc.UnRegister();
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Stores the new address and port first. It then forces a full preference download, with
        /// all flags set, and a manual cache refresh, logging any failure in those requests.
        /// </summary>
        public void OnChangeServerSettings(string NewServerAddress, int ServerPort)
        {
            LogManager.Trace("OnChangeServerSettings", TraceCategoryType.Information, "ServerInfo change request server=" + NewServerAddress + " port=" + ServerPort.ToString());
            SettingsReader.SetServerAddress(NewServerAddress);
            SettingsReader.SetServerPort(ServerPort);
            try
            {
                LogManager.Trace("OnChangeServerSettings", TraceCategoryType.Information, "on server settings changed refershing the datcache and favourites");
                PreferencesStatusFlags flags = new PreferencesStatusFlags();
                flags.SetFlags(true);
                _prefMgr.ForceDownload(flags);
                _dcMgr.RefershDataCacheManual();
            }
            catch (Exception ex)
            {
                LogManager.Trace("OnChangeServerSettings.PostProcess", ex);
            }
        }

        private void RegisterSystemEvents()
        {

            // The subscription is made in the constructor, so every logoff or shutdown unregisters
            // the client even if UnInitApplication never runs.
            Microsoft.Win32.SystemEvents.SessionEnding += new Microsoft.Win32.SessionEndingEventHandler(SystemEvents_SessionEnding);
        }

        void SystemEvents_SessionEnding(object sender, Microsoft.Win32.SessionEndingEventArgs e)
        {
            try
            {

                LogManager.Trace("SessionEnd", TraceCategoryType.Information, "logoff or shutdown event received");
                UnRegisterClient();

            }
            catch (Exception ex)
            {
                LogManager.Trace("SystemEvents_SessionEnding", ex);
            }
        }

        public DalvoZa.DataCache.EnumServerConnectionType ServerConnectionType
        {
            get { return _ServerConnectionType; }
        }
        /// <summary>
        /// Fixed at ServerGateway; GetServerType and authentication read this value.
        /// </summary>
        private DalvoZa.DataCache.EnumServerConnectionType _ServerConnectionType = DalvoZa.DataCache.EnumServerConnectionType.ServerGateway;

        /// <summary>
        /// Icon names set on cache-result balloons: connected for success or no change, failed for
        /// every error status.
        /// </summary>
        private string IconConnected = "app_icon_connected.ico";
        private string IconFaildToConnect = "app_icon_failed.ico";
        private string IconSnoozed = "app_icon_batch.ico";
        private string IconBatch = "app_icon_batch.ico";
        /// <summary>
        /// Starts as connected, so the first successful request is not treated as a state change,
        /// while the first failure is.
        /// </summary>
        private bool LastServerConnectedStatus = true;
        /// <summary>
        /// Shared poller that ProcessPollingForOnDataCache starts, stops and retunes as caches
        /// arrive.
        /// </summary>
        private ActivityPolling _activityPolling = new ActivityPolling();

        /// <summary>
        /// Hooks session-end handling, makes sure the AppData Plugins folder exists, then builds
        /// the plugin manager on a factory rooted there. The folder is created before the factory
        /// that loads from it.
        /// </summary>
        public Program()
        {
            RegisterSystemEvents();
            string strPluginFolder = System.IO.Path.Combine(GetAppDataPath(), "Plugins");
            if (!Directory.Exists(strPluginFolder))
                Directory.CreateDirectory(strPluginFolder);
            pluginManager = new DalvoZa.PluginManagement.PluginManager(new DalvoZa.PluginManagement.PluginFactory(strPluginFolder));

        }
        private void CheckServerConnectionMode()
        {

        }

        #region NamedPipe server code

        /// <summary>
        /// Reuses an existing ObmeTro instance or creates one, and returns its Start result. An
        /// exception is logged and reported as false.
        /// </summary>
        private bool StartNamedPipeServer()
        {
            try
            {
                if (_NamedPipeServer == null)
                {
                    _NamedPipeServer = new ObmeTro();
                }
                return _NamedPipeServer.Start();

            }
            catch (Exception ex)
            {
                LogManager.Trace("Program.StartNamedPipeServer", ex);
            }
            return false;
        }


        /// <summary>
        /// Returns false when no pipe server exists. Otherwise it stops the server and clears the
        /// field, so a later StartNamedPipeServer builds a new instance.
        /// </summary>
        private bool StopNamedPipeServer()
        {

            if (_NamedPipeServer != null)
            {
                var status=_NamedPipeServer.Stop();
                _NamedPipeServer = null;
                return status;
            }
            return false;
        }


        #endregion


        #region Activity monitoring

        /// <summary>
        /// notify the activity monitor of a new spooler request
        /// </summary>
        public void CheckAndStartActivityMonitorForSpoolerEvents()
        {
            try
            {
                // Forwards the spooler notification to the activity monitor singleton. Exceptions
                // are logged rather than passed to the caller.
                ActivityMonitor.Instance.OnNewRequest();
            }
            catch (Exception ex)
            {
                LogManager.Trace("CheckAndStartActivityMonitorForSpoolerEvents", ex);
            }

        }
        #endregion
        /// <summary>
        /// Two-item shell-menu template. {0} is the executable path, {1} and {2} are the link text
        /// and icon, and {3} and {4} are the send text and icon. The /t, /i and /v switches in each
        /// VerbCommand use the "dalsarix", "i" and "v" names that ModuleEvent and
        /// ProcessdalsaRixExplorerRequest read, with verbs link and send.
        /// </summary>
        static string settingsformat = @"<PluginConfiguration>
	                                        <PluginMenu>
		                                        <ShellMenuItem>
                                                    <Application>{0}</Application>
			                                        <MenuText>{1}</MenuText>
			                                        <MenuIcon>{2}</MenuIcon>
			                                        <Verb>{1}</Verb>
			                                        <VerbCanonicalName>{1}</VerbCanonicalName>
			                                        <VerbHelpText>{1}</VerbHelpText>
			                                        <VerbCommand>/t dalsarix /i %1 /p %2 /d %3 /v link /a redirect</VerbCommand>
		                                        </ShellMenuItem>                                                        
                                                <ShellMenuItem>
                                                    <Application>{0}</Application>
			                                        <MenuText>{3}</MenuText>
			                                        <MenuIcon>{4}</MenuIcon>
			                                        <Verb>{3}</Verb>
			                                        <VerbCanonicalName>{3}</VerbCanonicalName>
			                                        <VerbHelpText>{3}</VerbHelpText>
			                                        <VerbCommand>/t dalsarix /i %1 /p %2 /d %3 /v send /a redirect</VerbCommand>
		                                        </ShellMenuItem>
	                                        </PluginMenu>
                                        </PluginConfiguration>";

        /// <summary>
        /// Single-item template used when sharing is disabled. {0} is the executable path, and {1}
        /// and {2} are the send text and icon. Only the send verb is offered.
        /// </summary>
        static string settingsformat_disableSednFiles = @"<PluginConfiguration>
	                                        <PluginMenu>		                                     	                                                        
                                                <ShellMenuItem>
                                                    <Application>{0}</Application>
			                                        <MenuText>{1}</MenuText>
			                                        <MenuIcon>{2}</MenuIcon>
			                                        <Verb>{1}</Verb>
			                                        <VerbCanonicalName>{1}</VerbCanonicalName>
			                                        <VerbHelpText>{1}</VerbHelpText>
			                                        <VerbCommand>/t dalsarix /i %1 /p %2 /d %3 /v send /a redirect</VerbCommand>
		                                        </ShellMenuItem>
	                                        </PluginMenu>
                                        </PluginConfiguration>";
    }
}
