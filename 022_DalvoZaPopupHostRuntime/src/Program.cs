using Abacus.Cache.Entity;
using DalvoZa.Business.Entity.AB;
using DalvoZa.Business.Entity.AM;
using DalvoZa.Business.Entity.DC;
using DalvoZa.Business.Entity.TR;
using DalvoZa.Common;
using DalvoZa.LogManagement;
using DalvoZa.Net.Pipe;
using DalvoZa.Popup.Data;
using DalvoZa.Popup.Host.Runtime.Config;
using DalvoZa.Popup.Host.Runtime.DataCache;
using DalvoZa.Popup.Host.Runtime.Helper;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace DalvoZa.Popup.Host.Runtime
{
    /// <summary>
    /// The host's controller (one per process, started by App.OnStartup): the settings, the tray,
    /// the plug-in runtime, the configuration watcher and the data cache, and what the tray, the
    /// windows and the plug-ins ask of the host.
    /// </summary>
    public class Program
    {
        /// <summary>The client's settings file in the install folder; the service and the remote agent read it too.</summary>
        public const string SettingsFileName = "Abacus.Runtime.Settings.config";

        private static readonly Program _instance = new Program();

        private readonly object _notificationLock = new object();
        private List<NotificationsEntity> _userNotifications = new List<NotificationsEntity>();
        private readonly Dictionary<Guid, ServerMessage> _serverMessages = new Dictionary<Guid, ServerMessage>();
        private readonly Dictionary<Guid, int> _snoozesTaken = new Dictionary<Guid, int>();
        private readonly HashSet<Guid> _snoozedThisRound = new HashSet<Guid>();
        private readonly Dictionary<Guid, DateTime> _closedForDay = new Dictionary<Guid, DateTime>();
        private readonly HashSet<Guid> _answered = new HashSet<Guid>();
        private bool _windowsCreated;
        private PipeServer _pipeServer;
        private bool _awaitingFirstDownload;

        private Program()
        {
            PluginRuntime = new PluginRuntimeManager();
            DCM = new DataCacheManager();
            ConfigWatcher = new ConfigWatcher();
            CurrentNetworkMode = NetworkMode.None;
            LastQueueCheckTime = DateTime.MinValue;
        }

        public static Program Instance
        {
            get { return _instance; }
        }

        #region State

        public PluginRuntimeManager PluginRuntime { get; private set; }

        /// <summary>Loaded by EnsureMellaTiaConfigFile.</summary>
        public MellaTiaSettings CurrentMellaTiaSettings { get; private set; }

        public ConfigWatcher ConfigWatcher { get; private set; }

        public PopupRuntimeConfiguration CurrentConfig
        {
            get { return ConfigWatcher.CurrentConfig; }
        }

        public DataCacheManager DCM { get; private set; }

        public NetworkMode CurrentNetworkMode { get; set; }

        /// <summary>The settings window while it is open.</summary>
        public ApplicationSettingsWindow SettingsWindow
        {
            get { return Windows.Settings; }
        }

        public string AppName
        {
            get { return "DalvoZa.Popup.Host.Runtime"; }
        }

        public string Version
        {
            get { return typeof(Program).Assembly.GetName().Version.ToString(); }
        }

        /// <summary>The folder of the exe, which holds the pipeline folders and LocalAPE.</summary>
        public string GetInstallPath
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        /// <summary>The tray icon last asked for.</summary>
        public string _LastIconName = "app_icon_connected.ico";

        public Units PageSizeUnit { get; set; }

        public DateTime LastQueueCheckTime { get; set; }

        /// <summary>Set when a user logon is to be handled by the next first download.</summary>
        public bool HasPendingLoginAction { get; set; }

        public bool IsNeedToSendDownloadActivityMsg { get; set; }

        public bool IgnorePopupNetworkChange { get; set; }

        public bool InRegistrationMode { get; set; }

        public bool IsPrintQueuesConfigMode { get; set; }

        #endregion

        #region Start and stop

        /// <summary>
        /// Settings, tray and windows on the UI thread; the pipeline check, the local plug-in
        /// packages, the cached data cache and the first configuration download on a worker, as
        /// each download blocks until the server answers.
        /// </summary>
        public void StartApplication()
        {
            try
            {
                LogHelper.LogInformation("Program.StartApplication: runtime host {0} starting", Version);
                EnsureMellaTiaConfigFile();
                CreateWindows();

                if (!new PluginRuntimeValidator().Validate())
                {
                    LogHelper.LogError("Program.StartApplication: the plug-in pipeline folders could not be set up");
                }
                new LocalAPEHelper().VerifyLocalPlugin();

                ConfigWatcher.OnChangeConfigEvent += OnChangeConfiguration;

                // The popup service's messages for this session (PipeHelper) come in on the client pipe.
                _awaitingFirstDownload = true;
                _pipeServer = new PipeServer(string.Format(Constants.CLIENT_PIPE_NAME, Process.GetCurrentProcess().SessionId), new ServiceMessageHandler());
                _pipeServer.Start();

                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        PopupCache dc;
                        bool dcLoaded = new DataCacheDownloader(CurrentMellaTiaSettings.ServerAddress, CurrentMellaTiaSettings.UserTempPath).LoadCacheFromFile(out dc);
                        if (dcLoaded)
                        {
                            OnNewDataCache(dc);
                        }
                        _awaitingFirstDownload = false;
                        ConfigWatcher.LoadConfigFirstTime(dcLoaded);
                        ConfigWatcher.StartWatcherTimer();
                        StartPlugins();
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogException(ex, "Program.StartApplication: first configuration failed");
                    }
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Program.StartApplication failed");
            }
        }

        public void StopApplication()
        {
            try
            {
                LogHelper.LogInformation("Program.StopApplication");
                ConfigWatcher.StopWatcher();
                if (_pipeServer != null)
                {
                    _pipeServer.Stop();
                }
                if (PluginRuntime.RuntimeList != null)
                {
                    foreach (PluginsEntity p in PluginRuntime.RuntimeList.ToList())
                    {
                        PluginRuntime.UnloadPlugin(p.PluginId, true);
                    }
                }
                if (_windowsCreated)
                    CloseWindows();
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Program.StopApplication failed");
            }
        }

        /// <summary>
        /// Ends this host; the popup service's process watcher starts it again in the session.
        /// </summary>
        public void RestartRuntimeHost()
        {
            LogHelper.LogInformation("Program.RestartRuntimeHost: the runtime host shuts down to restart");
            try
            {
                if (_windowsCreated)
                    ShutdownUI();
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Program.RestartRuntimeHost failed");
            }
        }

        /// <summary>
        /// A new runtime configuration: its download interval, the plug-ins it lists and the debug
        /// window follow it.
        /// </summary>
        private void OnChangeConfiguration(object sender, ConfigChangeEventArgs args)
        {
            if (args.NewConfig.UpdateConfig != null && args.NewConfig.UpdateConfig.Interval > 0)
            {
                ConfigWatcher.OnChangeInterval(args.NewConfig.UpdateConfig.Interval);
            }
            PluginRuntime.OnChangeConfiguration(args);
            try
            {
                if (_windowsCreated)
                    RefreshMainWindow();
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Program.OnChangeConfiguration: main window");
            }
        }

        /// <summary>The plug-ins loaded by the first configuration learn that the application started.</summary>
        private void StartPlugins()
        {
            if (PluginRuntime.RuntimeList == null)
                return;
            foreach (PluginsEntity p in PluginRuntime.RuntimeList.ToList())
            {
                try
                {
                    PluginRunTime prt = PluginRuntime.GetPluginRuntime(p.PluginId);
                    if (prt != null && prt.IsLoaded)
                    {
                        prt.PluginView.OnApplicationStart();
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogException(ex, "Program.StartPlugins: " + p.Name);
                }
            }
        }

        #endregion

        #region Settings

        public string SettingsFilePath
        {
            get { return Path.Combine(GetInstallPath, SettingsFileName); }
        }

        /// <summary>
        /// Loads the settings once (from the settings file, else the defaults) and writes the file
        /// when it is missing. The server, paths and version are set after each load.
        /// </summary>
        public void EnsureMellaTiaConfigFile()
        {
            try
            {
                if (CurrentMellaTiaSettings == null)
                {
                    MellaTiaSettings settings = null;
                    if (File.Exists(SettingsFilePath))
                    {
                        try
                        {
                            settings = File.ReadAllText(SettingsFilePath).FromXMLToObject<MellaTiaSettings>();
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogException(ex, "Program.EnsureMellaTiaConfigFile: unreadable settings file {0}", SettingsFilePath);
                        }
                    }
                    if (settings == null)
                    {
                        settings = new MellaTiaSettings();
                    }
                    settings.ServerAddress = settings.AbacusServerAddress;
                    settings.ServerPort = settings.AbacusServerPort;
                    settings.InstallPath = GetInstallPath;
                    settings.UserAppDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FenteMex", AppName);
                    settings.UserTempPath = Path.Combine(WinUtility.GetTempPathForCurrentUser(), "FenteMex");
                    settings.ApplicationVersion = Version;
                    Directory.CreateDirectory(settings.UserAppDataPath);
                    Directory.CreateDirectory(settings.UserTempPath);
                    CurrentMellaTiaSettings = settings;
                }
                if (!File.Exists(SettingsFilePath))
                {
                    SaveCurrentSettings();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Program.EnsureMellaTiaConfigFile failed");
            }
        }

        public void SaveCurrentSettings()
        {
            try
            {
                File.WriteAllText(SettingsFilePath, CurrentMellaTiaSettings.ToXml());
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Program.SaveCurrentSettings failed");
            }
        }

        #endregion

        #region Data cache and plug-ins

        public void OnNewDataCache(PopupCache dc)
        {
            DCM.SetCache(dc);
        }

        /// <summary>The version the workstation reports: the primary plug-in's, else the host's.</summary>
        public Version GetPluginVersion()
        {
            PluginsEntity primary = PluginRuntime.GetPlugin(PluginRuntime.GetDefaultPlugin());
            return primary != null ? primary.PluginVersion : new Version(Version);
        }

        public void UnloadPlugin(Guid id)
        {
            PluginRuntime.UnloadPlugin(id);
        }

        public Tuple<double, double> GetPrimaryPluginWindowPosition()
        {
            return PluginRuntime.GetWindowPosition(PluginRuntime.GetDefaultPlugin());
        }

        public void NotifyPluginToRefreshData()
        {
            PluginRuntime.SendMessageToAllPlugins(HostSender(), SystemMessage(null, "refreshdata", string.Empty));
        }

        /// <summary>Whether the server shows end-user notifications, for the billing popup.</summary>
        public void SendEUNMessageToBillingPopup(bool enable)
        {
            SendMessageToPluginByName("Abacus.Popup", "showeun", enable.ToString());
        }

        public void SendEUNMessageToScanToDesk(bool enable)
        {
            SendMessageToPluginByName("ScanToDesk", "showeun", enable.ToString());
        }

        public void SendMessageToPluginForDownladActivity()
        {
            SendMessageToPluginByName("Abacus.Popup", "downloadactivity", string.Empty);
        }

        public void SendMessageToPluginForProcessQueuedUpdateActivity()
        {
            SendMessageToPluginByName("Abacus.Popup", "processqueuedupdateactivity", string.Empty);
        }

        /// <summary>Keeps the plug-in pipeline folders in the user's folder complete.</summary>
        public void StartMaintenanceWork()
        {
            try
            {
                new PluginRuntimeValidator().Validate();
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Program.StartMaintenanceWork failed");
            }
        }

        private void SendMessageToPluginByName(string pluginName, string command, string data)
        {
            PluginsEntity plugin = PluginRuntime.GetPluginByName(pluginName);
            if (plugin == null)
            {
                LogHelper.LogDebug("Program: plug-in {0} not loaded, {1} not sent", pluginName, command);
                return;
            }
            PluginRuntime.SendPluginMessage(HostSender(), SystemMessage(plugin.PluginId.ToString(), command, data));
        }

        /// <summary>
        /// A PopupMessage from the popup service: each plug-in message goes on as a plug-in would
        /// send it ("host" ones to the host's own handler). A sessionchange (a user's logon or
        /// unlock) also downloads with OnUserLogin, or, before the first download, leaves that to it.
        /// </summary>
        private class ServiceMessageHandler : IPipeCallbackHandler
        {
            public short OnServerRequestReceived(PipeMessageHeader reqheader, byte[] reqdata, out PipeMessageHeader responseHeader, out byte[] responseData)
            {
                responseHeader = new PipeMessageHeader() { type = reqheader.type };
                responseData = null;
                try
                {
                    string xml = Encoding.UTF8.GetString(reqdata, 0, (int)Math.Min(reqheader.size, (uint)reqdata.Length));
                    PopupMessage message = xml.FromXMLToObject<PopupMessage>();
                    foreach (PluginMessage pluginMessage in message.MessageList ?? new List<PluginMessage>())
                    {
                        if (pluginMessage.MessageList != null && pluginMessage.MessageList.Exists(m => m.Command == Constants.PopupHostMessage_SessionChange))
                        {
                            if (Instance._awaitingFirstDownload)
                                Instance.HasPendingLoginAction = true;
                            else
                                Task.Factory.StartNew(() => Instance.ConfigWatcher.DownloadPopupConfiguration(ActionAreaFlag.OnUserLogin));
                        }
                        Instance.PluginRuntime.SendPluginMessage(new SenderInfo() { Name = "service" }, pluginMessage);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogException(ex, "Program: unreadable message from the popup service");
                    responseHeader.status = 1;
                }
                return 0;
            }

            public short OnClientResponseReceived(PipeMessageHeader reqheader, byte[] reqdata)
            {
                return 0;
            }
        }

        private static SenderInfo HostSender()
        {
            return new SenderInfo() { Name = "host" };
        }

        private static PluginMessage SystemMessage(string pluginId, string command, string data)
        {
            PluginMessage message = new PluginMessage() { PluginID = pluginId, MessageList = new List<Message>() };
            message.MessageList.Add(new Message() { PluginId = pluginId, Type = MessageType.System, Command = command, Data = data });
            return message;
        }

        #endregion

        #region Notifications

        /// <summary>
        /// Shows a balloon unless balloon tips are off (by the user or the server) and the message
        /// is not forced; the tray icon follows IconName either way.
        /// </summary>
        public void ShowNotificationMessage(NotifyIconMessageArgs args)
        {
            if (args == null)
                return;
            if (!string.IsNullOrEmpty(args.IconName))
            {
                _LastIconName = args.IconName;
            }
            bool tipsOff = (CurrentMellaTiaSettings != null && CurrentMellaTiaSettings.DisableBallonlTips) || DCM.IsToolTipsDisabledFromServer();
            if (tipsOff && !args.ForceMessage && args.NotificationType != NotifyMessageType.Message_Question_Focus_App)
            {
                args = new NotifyIconMessageArgs() { IconName = args.IconName, NotificationType = args.NotificationType };
            }
            LogHelper.LogDebug("Program.ShowNotificationMessage: {0} {1} icon={2}", args.NotificationType, args.Title, args.IconName);
            try
            {
                if (_windowsCreated)
                    ShowOnTray(args);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Program.ShowNotificationMessage failed");
            }
        }

        /// <summary>The server's user notifications from the last configuration download.</summary>
        public void EnableUserNotification(List<NotificationsEntity> notifications)
        {
            lock (_notificationLock)
            {
                _userNotifications = notifications ?? new List<NotificationsEntity>();
                _snoozedThisRound.Clear();
                foreach (NotificationsEntity n in _userNotifications)
                {
                    ServerMessage message = ReadServerMessage(n);
                    if (message != null)
                    {
                        _serverMessages[n.NotificationID] = message;
                    }
                }
            }
            ShowNextUserNotification();
        }

        public void DisableUserNotification()
        {
            lock (_notificationLock)
            {
                _userNotifications = new List<NotificationsEntity>();
                _serverMessages.Clear();
            }
            try
            {
                if (_windowsCreated)
                    CloseServerNotification();
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Program.DisableUserNotification");
            }
        }

        /// <summary>How many snoozes the notification has left.</summary>
        public int GetUserNotificationAvilabeSnoozeCount(Guid notificationId)
        {
            lock (_notificationLock)
            {
                ServerMessage message;
                if (!_serverMessages.TryGetValue(notificationId, out message))
                    return 0;
                int taken;
                _snoozesTaken.TryGetValue(notificationId, out taken);
                return Math.Max(0, message.NumberOfSnooze - taken);
            }
        }

        /// <summary>
        /// snooze: back at the next download; closeforday: not again today; action1/action2: the
        /// button's URL is opened and the notification is done.
        /// </summary>
        public void ProcessNotificationActionClick(string action, Guid notificationId)
        {
            LogHelper.LogInformation("Program.ProcessNotificationActionClick: {0} on {1}", action, notificationId);
            ServerMessageAction chosen = null;
            lock (_notificationLock)
            {
                ServerMessage message;
                _serverMessages.TryGetValue(notificationId, out message);
                switch (action)
                {
                    case "snooze":
                        int taken;
                        _snoozesTaken.TryGetValue(notificationId, out taken);
                        _snoozesTaken[notificationId] = taken + 1;
                        _snoozedThisRound.Add(notificationId);
                        break;
                    case "closeforday":
                        _closedForDay[notificationId] = DateTime.Today;
                        break;
                    case "action1":
                    case "action2":
                        int index = action == "action1" ? 0 : 1;
                        if (message != null && message.Actions != null && message.Actions.Count > index)
                        {
                            chosen = message.Actions[index];
                        }
                        _answered.Add(notificationId);
                        break;
                }
            }
            if (chosen != null && chosen.ActionType == NotificationActionType.URL && !string.IsNullOrEmpty(chosen.Value))
            {
                try
                {
                    Process.Start(chosen.Value);
                }
                catch (Exception ex)
                {
                    LogHelper.LogException(ex, "Program.ProcessNotificationActionClick: " + chosen.Value);
                }
            }
        }

        /// <summary>The first notification not answered, snoozed, closed for today or expired.</summary>
        private void ShowNextUserNotification()
        {
            NotifyIconMessageArgs args = null;
            lock (_notificationLock)
            {
                foreach (NotificationsEntity n in _userNotifications)
                {
                    ServerMessage message;
                    DateTime closedOn;
                    if (!_serverMessages.TryGetValue(n.NotificationID, out message)
                        || _answered.Contains(n.NotificationID)
                        || _snoozedThisRound.Contains(n.NotificationID)
                        || (_closedForDay.TryGetValue(n.NotificationID, out closedOn) && closedOn == DateTime.Today)
                        || (n.ExpiryUTC != DateTime.MinValue && n.ExpiryUTC < DateTime.UtcNow))
                    {
                        continue;
                    }
                    int taken;
                    _snoozesTaken.TryGetValue(n.NotificationID, out taken);
                    message.AllowSnooze = message.AllowSnooze && taken < message.NumberOfSnooze;
                    args = new NotifyIconMessageArgs()
                    {
                        Title = message.Title,
                        Message = message.Message,
                        NotificationType = NotifyMessageType.Message_Question_Focus_App,
                        TimeToShow = int.MaxValue, // open until the user answers
                        ForceMessage = true,
                        ServerMessage = message
                    };
                    break;
                }
            }
            if (args != null)
            {
                ShowNotificationMessage(args);
            }
        }

        /// <summary>
        /// The notification's MessageData is the server message; it needs a button to be shown.
        /// </summary>
        private static ServerMessage ReadServerMessage(NotificationsEntity n)
        {
            try
            {
                ServerMessage message = n.MessageData.FromXMLToObject<ServerMessage>();
                if (message == null || message.Actions == null || message.Actions.Count == 0)
                {
                    LogHelper.LogError("Program: notification {0} has no action to show", n.NotificationID);
                    return null;
                }
                message.NotificationID = n.NotificationID;
                if (message.Expiry == DateTime.MinValue && n.ExpiryUTC != DateTime.MinValue)
                {
                    message.Expiry = n.ExpiryUTC.ToLocalTime();
                }
                return message;
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Program: unreadable notification {0}", n.NotificationID);
                return null;
            }
        }

        #endregion

        #region Remote queue management

        /// <summary>The deployed printers of the device cache that are installed here.</summary>
        public List<PrintQueueModel> GetInstalledRQMPrinter()
        {
            List<PrintQueueModel> printers = new List<PrintQueueModel>();
            RQMDeviceCacheConfig config = new PopupConfigurationManager().GetRQMDeviceCacheConfig();
            string defaultPrinter = new PrinterSettings().PrinterName;
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                if (config.Devices.Exists(d => d.DeviceName == printer))
                {
                    printers.Add(new PrintQueueModel() { Name = printer, ID = Guid.NewGuid(), IsDefaultPrinter = printer == defaultPrinter });
                }
            }
            return printers;
        }

        /// <summary>The remote agent's list of the queues the user can add.</summary>
        public void RQMShowClientPrinters()
        {
            StartRemoteAgent("remotequeueimport");
        }

        /// <summary>The popup service applies the new remote-queue settings to the tracking client.</summary>
        public void RQMProcessSettingsChange()
        {
            NotifyPopupService(Constants.HTTPREQUEST_ABACUS_RQMSETTINGSCHANGE);
        }

        /// <summary>The popup service installs the downloaded remote-agent package.</summary>
        public void RQMProcesRemoteAgentUpdate()
        {
            NotifyPopupService(Constants.HTTPREQUEST_ABACUS_RQMAGENTUPDATE);
        }

        private void NotifyPopupService(string route)
        {
            try
            {
                string url = string.Format("{0}://{1}:{2}/{3}", CurrentMellaTiaSettings.UseSSL ? "https" : "http", "127.0.0.1", CurrentMellaTiaSettings.PopupPort, route);
                DalvoZaHttpClient client = new DalvoZaHttpClient();
                client.HTTPMethod = "POST";
                client.AddRequestHeader("Content-Type", "application/x-www-form-urlencoded");
                client.AddRequestHeader("TrackingRequest", "yes");
                DalvoZaHttpClient.DalvoZaHttpClientResponse response = client.SendRequest(url, null);
                if (response == null || response.HttpStatusCode != HttpStatusCode.OK)
                {
                    LogHelper.LogError("Program: popup service request {0} failed: {1}", route, response == null ? null : response.ErrorMessage);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Program.NotifyPopupService " + route);
            }
        }

        private static void StartRemoteAgent(string operation)
        {
            try
            {
                string path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Abacus.RemoteAgent", "Abacus.RemoteAgent.exe");
                string args = string.Format("op={0}|p1=|p2=", operation);
                Process.Start(new ProcessStartInfo(path, string.Format("\"{0}\"", args.ToBase64StringToString())) { UseShellExecute = false });
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Program.StartRemoteAgent " + operation);
            }
        }

        #endregion

        #region Windows

        public void DisplaySettingsWindow()
        {
            try
            {
                ShowSettingsWindow();
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Program.DisplaySettingsWindow failed");
            }
        }

        /// <summary>For callers off the UI thread (plug-in messages): the window gets its own UI thread.</summary>
        public void DisplaySettingsWindowOnNewUIThread()
        {
            LogHelper.LogInformation("Program.DisplaySettingsWindowOnNewUIThread: opening the settings window");
            Thread thread = new Thread(() =>
            {
                try
                {
                    ShowSettingsWindowOnThisThread();
                }
                catch (Exception ex)
                {
                    LogHelper.LogException(ex, "Program.DisplaySettingsWindowOnNewUIThread failed");
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
        }

        public void DisplayAboutWindow()
        {
            try
            {
                ShowAboutWindow();
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Program.DisplayAboutWindow failed");
            }
        }

        public void ShowMainWindow()
        {
            try
            {
                ShowDebugWindow();
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Program.ShowMainWindow failed");
            }
        }

        // The members below touch WPF; they are kept apart so that the rest of Program runs where
        // WPF is missing.

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateWindows()
        {
            Windows.Tray = new NotificationWindow();
            Windows.Tray.notifyIcon.ForceCreate(false);
            Windows.Main = new MainWindow();
            _windowsCreated = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CloseWindows()
        {
            Windows.Tray.Dispatcher.Invoke(() => Windows.Tray.notifyIcon.Dispose());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShutdownUI()
        {
            System.Windows.Application app = System.Windows.Application.Current;
            app.Dispatcher.BeginInvoke(new Action(app.Shutdown));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshMainWindow()
        {
            Windows.Main.OnChangeConfiguration();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowOnTray(NotifyIconMessageArgs args)
        {
            if (args.NotificationType == NotifyMessageType.Message_Question_NoFocus_App)
                Windows.Tray.ChangeIcon(this, args);
            else
                Windows.Tray.ShowNotifyMessage(this, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CloseServerNotification()
        {
            if (NotificationIcon.FancyBalloon.IsWaitingforUserAction)
            {
                Windows.Tray.CloseBallonTips();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowSettingsWindow()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(() =>
            {
                if (Windows.Settings == null)
                {
                    Windows.Settings = new ApplicationSettingsWindow();
                    Windows.Settings.Closed += (o, e) => Windows.Settings = null;
                    Windows.Settings.Show();
                }
                Windows.Settings.Dispatcher.Invoke(() => Windows.Settings.Activate());
            });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowSettingsWindowOnThisThread()
        {
            if (Windows.Settings != null)
            {
                Windows.Settings.Dispatcher.Invoke(() => Windows.Settings.Activate());
                return;
            }
            ApplicationSettingsWindow window = new ApplicationSettingsWindow();
            Windows.Settings = window;
            window.Closed += (o, e) =>
            {
                Windows.Settings = null;
                window.Dispatcher.InvokeShutdown();
            };
            window.Show();
            System.Windows.Threading.Dispatcher.Run();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowAboutWindow()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(() => new AboutWindow().Show());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowDebugWindow()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(() =>
            {
                Windows.Main.Visibility = System.Windows.Visibility.Visible;
                Windows.Main.Activate();
            });
        }

        /// <summary>The host's windows (a class of their own, loaded only where WPF is).</summary>
        private static class Windows
        {
            public static NotificationWindow Tray;
            public static MainWindow Main;
            public static ApplicationSettingsWindow Settings;
        }

        #endregion
    }
}
