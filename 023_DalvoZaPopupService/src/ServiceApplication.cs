using System;
using System.IO;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using DalvoZa.Common;
using DalvoZa.LogManagement;
using DalvoZa.Popup.Data;
using DalvoZa.Popup.Service.HTTPServer;
using DalvoZa.Popup.Service.TrackingRQM;

namespace DalvoZa.Popup.Service
{
    /// <summary>
    /// The service's start: reads the settings file, starts the HTTP listener on the popup port and
    /// the background jobs, then runs as a Windows service, or with -dev in the console until Enter
    /// is pressed or its input ends. The service sits in a folder of the install folder, which
    /// holds the settings file (Abacus.Runtime.Settings.config), the host and the remote agent.
    /// </summary>
    public class ServiceApplication
    {
        public const string SettingsFileName = "Abacus.Runtime.Settings.config";
        private const int ProcessWatcherIntervalMilliseconds = 30000;
        private const uint HttpThreadCount = 20;

        private static readonly ServiceApplication _instance = new ServiceApplication();
        private readonly ProcessWatcher _processWatcher = new ProcessWatcher();
        private readonly object _watchLock = new object();
        private DalvoZaHttpListener _httpListener;
        private Timer _processWatcherTimer;

        public static ServiceApplication Instance
        {
            get { return _instance; }
        }

        public MellaTiaSettings CurrentSettings { get; private set; }

        public void RunApplication()
        {
            InitApplication();
            if (Program.DebugMode)
            {
                Console.WriteLine("Popup service listening on port {0}. Press Enter to stop.", CurrentSettings.PopupPort);
                Console.ReadLine();
                UnintApplication();
            }
            else
            {
                ServiceBase.Run(new PopupService());
            }
        }

        public void UnintApplication()
        {
            LogHelper.LogInformation("ServiceApplication: stopping.");
            if (_processWatcherTimer != null)
            {
                _processWatcherTimer.Dispose();
                _processWatcherTimer = null;
            }
            if (_httpListener != null)
            {
                _httpListener.Stop();
                _httpListener = null;
            }
        }

        /// <summary>
        /// After a resume the watcher runs at once and its timer starts over.
        /// </summary>
        public void VerifyProcessWatcherTimerOnSleep()
        {
            if (_processWatcherTimer == null)
                _processWatcherTimer = new Timer(OnProcessWatcherTimer, null, 0, ProcessWatcherIntervalMilliseconds);
            else
                _processWatcherTimer.Change(0, ProcessWatcherIntervalMilliseconds);
        }

        public string GetRemoteAgentPath()
        {
            return Path.Combine(CurrentSettings.InstallPath, "Abacus.RemoteAgent");
        }

        public string GetTrackingRQMPath()
        {
            return Path.Combine(GetRemoteAgentPath(), "TrackingRQM");
        }

        /// <summary>
        /// Reads the settings again and restarts the tracking client with them.
        /// </summary>
        public void ApplySettingsChange()
        {
            lock (_watchLock)
            {
                LoadSettings();
                TrackRQMHelper helper = new TrackRQMHelper(CurrentSettings);
                helper.KillTracking();
                if (CurrentSettings.RQMEnable)
                    helper.VerifyAndStartTrackingRQM();
            }
        }

        /// <summary>
        /// Installs the remote-agent package that the host downloaded into the agent's folder, with
        /// the tracking client (which lives there) stopped meanwhile. False when there is no package.
        /// </summary>
        public bool UpdateRemoteAgent()
        {
            TrackRQMHelper helper = new TrackRQMHelper(CurrentSettings);
            string apeFilePath = Path.Combine(helper.GetCommonAppDataPath(), "Abacus.RemoteAgent.ape");
            if (!File.Exists(apeFilePath))
            {
                LogHelper.LogError("ServiceApplication.UpdateRemoteAgent: no package at {0}.", apeFilePath);
                return false;
            }
            lock (_watchLock)
            {
                helper.KillTracking();
                new APEProcessor().ProcessRemoteAgentAPEFile(apeFilePath, GetRemoteAgentPath());
                if (CurrentSettings.RQMEnable)
                    helper.VerifyAndStartTrackingRQM();
            }
            return true;
        }

        private void InitApplication()
        {
            LoadSettings();
            _httpListener = new DalvoZaHttpListener((uint)CurrentSettings.PopupPort, HttpThreadCount, CurrentSettings.UseSSL, new PopupServiceRequestHandler());
            _httpListener.Start();
            _processWatcherTimer = new Timer(OnProcessWatcherTimer, null, 0, ProcessWatcherIntervalMilliseconds);
            Task.Factory.StartNew(StartBackgroundJobs);
        }

        private void LoadSettings()
        {
            string installPath = Path.GetDirectoryName(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            string settingsFile = Path.Combine(installPath, SettingsFileName);
            MellaTiaSettings settings = null;
            try
            {
                if (File.Exists(settingsFile))
                    settings = File.ReadAllText(settingsFile).FromXMLToObject<MellaTiaSettings>();
                else
                    LogHelper.LogError("ServiceApplication: no settings file at {0}, defaults are used.", settingsFile);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "ServiceApplication: unable to read {0}, defaults are used.", settingsFile);
            }
            settings = settings ?? new MellaTiaSettings();
            settings.InstallPath = installPath;
            CurrentSettings = settings;
        }

        private void StartBackgroundJobs()
        {
            try
            {
                if (!OffilneDependencyHelper.VerifyOffilineDependency())
                    OffilneDependencyHelper.StartDependencyUpdater();
                if (CurrentSettings.RQMEnable)
                    UpdateRemoteAgent();
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "ServiceApplication.StartBackgroundJobs failed.");
            }
        }

        /// <summary>
        /// Keeps the host running in every user session and, when RQM is on, the tracking client.
        /// A tick that finds the previous one, or a change of the tracking client, still running is
        /// skipped.
        /// </summary>
        private void OnProcessWatcherTimer(object state)
        {
            if (!Monitor.TryEnter(_watchLock))
                return;
            try
            {
                _processWatcher.Watch();
                if (CurrentSettings.RQMEnable)
                    new TrackRQMHelper(CurrentSettings).VerifyAndStartTrackingRQM();
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "ServiceApplication.OnProcessWatcherTimer failed.");
            }
            finally
            {
                Monitor.Exit(_watchLock);
            }
        }
    }
}
