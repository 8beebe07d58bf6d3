/*
 * Keeps the popup runtime configuration for the current server and user. At startup it reads a
 * cached XML copy from the user's app data folder, then asks PopupConfigurationManager for a fresh
 * download. Any configuration passed to OnNewConfig becomes current, is written back to that
 * cache, restarts the watch timer and raises OnChangeConfigEvent with old and new values. A
 * 20-second timer adds up elapsed time and, once the sum reaches the download interval, runs a
 * scheduled download plus maintenance and plugin messages, so the fields are shared between
 * callers and the timer's thread-pool callback.
 */
using DalvoZa.Business.Entity;
using DalvoZa.Business.Entity.AB;
using DalvoZa.LogManagement;
using DalvoZa.Popup.Host.Runtime.Properties;
using System;
using System.Windows.Threading;
using System.Timers;
using System.IO;
using DalvoZa.Common;
using DalvoZa.Popup.Data;


namespace DalvoZa.Popup.Host.Runtime.Config
{
    public class ConfigChangeEventArgs : EventArgs
    {
        public PopupRuntimeConfiguration OldConfig { get; set; }
        public PopupRuntimeConfiguration NewConfig { get; set; }
    }

    public class ConfigWatcher
    {
        /// <summary>
        /// Blocks overlapping downloads, for example a scheduled tick arriving while the startup
        /// download still runs; the second request is logged and dropped, not queued.
        /// </summary>
        private bool _IsDownloading = false;
        /// <summary>
        /// Seconds; the timer compares it with accumulated milliseconds, so the default 300 means
        /// 300000 ms, reached after 15 ticks of 20000 ms.
        /// </summary>
        private int popupConfigDownloadInterval = 300;
        public const string ConfigFileName = "Abacus.Runtime.Config.xml";
        private PopupRuntimeConfiguration _currentConfig = null;
        private System.Timers.Timer _WatcherTimer;
        public PopupRuntimeConfiguration CurrentConfig
        {
            get
            {
                return _currentConfig;
            }
        }
        public EventHandler<ConfigChangeEventArgs> OnChangeConfigEvent;

        public ConfigWatcher()
        {
        }
        #region Public Methods
        /// <summary>
        /// The cache is read only when dcInitializeSuccessfully is true, but a download is
        /// requested either way; a pending login action wins and is cleared first so it is handled
        /// once. Exceptions are logged and swallowed.
        /// </summary>
        public void LoadConfigFirstTime(bool dcInitializeSuccessfully)
        {
            try
            {
                if (dcInitializeSuccessfully)
                {
                    _currentConfig = LoadConfigFromFile();
                    if (_currentConfig == null)
                    {
                        LogHelper.LogInformation("-- failed to load config from file");
                    }
                    else
                    {
                        // _currentConfig already holds the loaded value, so subscribers get the
                        // same object as OldConfig and NewConfig.
                        OnNewConfig(_currentConfig);
                    }
                }
                //Downloading configuration
                if (Program.Instance.HasPendingLoginAction)
                {
                    Program.Instance.HasPendingLoginAction = false;
                    DownloadPopupConfiguration(ActionAreaFlag.OnUserLogin);
                }
                else
                    DownloadPopupConfiguration(ActionAreaFlag.FirstTimeStart);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, null);
            }
        }

        /// <summary>
        /// The old value is captured before the field is replaced. Saving and restarting the timer
        /// come before subscribers run; exceptions, including ones from handlers, are logged, not
        /// propagated.
        /// </summary>
        public void OnNewConfig(PopupRuntimeConfiguration config)
        {
            try
            {
                ConfigChangeEventArgs args = new ConfigChangeEventArgs();
                args.OldConfig = _currentConfig;
                args.NewConfig = config;
                _currentConfig = config;
                SaveCurrentConfig();
                StartWatcherTimer();
                if (OnChangeConfigEvent != null)
                {
                    OnChangeConfigEvent(this, args);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, null);
            }
        }

        /// <summary>
        /// Only stores the value, so it applies at the next tick's comparison; zero or a negative
        /// value makes every tick download.
        /// </summary>
        public void OnChangeInterval(int nIntervalInSec)
        {
            if (popupConfigDownloadInterval != nIntervalInSec)
            {
                popupConfigDownloadInterval = nIntervalInSec;
                LogHelper.LogInformation(string.Format("config download interval changed={0} Sec", popupConfigDownloadInterval));
            }
        }

        /// <summary>
        /// Overwrites the cache file with the current config's XML and does nothing when it is
        /// null; the writer is closed in finally.
        /// </summary>
        private void SaveCurrentConfig()
        {
            TextWriter WriteFileStream = null;
            try
            {
                if (_currentConfig != null)
                {
                    string strPopup_RConfig = _currentConfig.ToXml();
                    WriteFileStream = new StreamWriter(Path.Combine(Program.Instance.CurrentMellaTiaSettings.UserAppDataPath, GetConfigFileName()), false);
                    WriteFileStream.Write(strPopup_RConfig);
                    WriteFileStream.Flush();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, null);
            }
            finally
            {
                if (WriteFileStream != null)
                    WriteFileStream.Close();
            }
        }

        /// <summary>
        /// Passes the current configuration, possibly null, and the reason to
        /// PopupConfigurationManager; this method applies no result. The flag is cleared in finally
        /// so a failure does not block later downloads.
        /// </summary>
        public void DownloadPopupConfiguration(ActionAreaFlag actionAreaFlag)
        {
            if (_IsDownloading)
            {
                LogHelper.LogInformation(">> runtime config is already downloading ignoring the request >>>");
                return;
            }
            try
            {
                _IsDownloading = true;
                PopupConfigurationManager pcm = new PopupConfigurationManager();
                pcm.DownloadPopupConfiguration(_currentConfig, actionAreaFlag);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, null);
            }
            finally
            {
                _IsDownloading = false;
            }
        }

        /// <summary>
        /// Returns null when the file is missing or cannot be read or parsed, which
        /// LoadConfigFirstTime treats as no cache.
        /// </summary>
        private PopupRuntimeConfiguration LoadConfigFromFile()
        {
            PopupRuntimeConfiguration objPopup_RConfig = null;
            StreamReader ReadFileStream = null;
            try
            {
                string strLocalConfigFile = Path.Combine(Program.Instance.CurrentMellaTiaSettings.UserAppDataPath, GetConfigFileName());
                FileInfo objFileInfo = new FileInfo(strLocalConfigFile);
                if (objFileInfo.Exists)
                {
                    ReadFileStream = new StreamReader(strLocalConfigFile);
                    objPopup_RConfig = ReadFileStream.ReadToEnd().FromXMLToObject<PopupRuntimeConfiguration>();
                    ReadFileStream.Close();
                    ReadFileStream = null;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
            finally
            {
                if (ReadFileStream != null)
                    ReadFileStream.Close();
            }
            return objPopup_RConfig;
        }

        /// <summary>
        /// The tick stays 20 seconds whatever the download interval; _configWatchInterval is not
        /// reset, so a restart does not postpone the next scheduled download.
        /// </summary>
        public void StartWatcherTimer()
        {
            if (_WatcherTimer != null)
            {
                StopWactherTimer();
                _WatcherTimer = null;
            }
            _WatcherTimer = new System.Timers.Timer();
            _WatcherTimer.Interval = 20000;
            _WatcherTimer.Elapsed += new ElapsedEventHandler(_WatcherTimer_Elapsed);
            _WatcherTimer.Enabled = true;
            LogHelper.LogInformation("Starting config watch timer default interval={0} ms", _WatcherTimer.Interval);
        }

        public void StopWatcher()
        {
            StopWactherTimer();
        }

        private double _configWatchInterval = 0;

        /// <summary>
        /// Disabling the timer first stops ticks overlapping a slow download; finally re-enables it
        /// and clears the sum only once the threshold was met. With interval 300, the fifteenth
        /// tick makes 300000 &gt;= 300000, so the download runs and the sum returns to 0.
        /// </summary>
        private void _WatcherTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (_WatcherTimer != null)
                    _WatcherTimer.Enabled = false;

                _configWatchInterval += _WatcherTimer.Interval;

                if (_configWatchInterval >= (popupConfigDownloadInterval * 1000))
                {
                    LogHelper.LogDebug("Config watcher timer elapsed called.");
                    // The calls below still run after a failed download, because
                    // DownloadPopupConfiguration logs rather than throws.
                    DownloadPopupConfiguration(ActionAreaFlag.ScheduleTime);

                    if (Program.Instance.IsNeedToSendDownloadActivityMsg)
                    {
                        Program.Instance.SendMessageToPluginForDownladActivity();
                    }
                    Program.Instance.StartMaintenanceWork();

                    Program.Instance.SendMessageToPluginForProcessQueuedUpdateActivity();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, null);
            }
            finally
            {
                if (_configWatchInterval >= (popupConfigDownloadInterval * 1000))
                {
                    _configWatchInterval = 0;
                }
                if (_WatcherTimer != null)
                    _WatcherTimer.Enabled = true;
            }
        }
        #endregion Public Methods

        #region Private helper Methods

        private void StopWactherTimer()
        {
            if (_WatcherTimer != null)
            {
                LogHelper.LogInformation("stop watch timer");
                _WatcherTimer.Stop();
                _WatcherTimer.Dispose();
                _WatcherTimer = null;
            }
        }

        /// <summary>
        /// Server 'host1' and user 'user1' give 'host1_user1_Abacus.Runtime.Config.xml', so each
        /// login on a machine keeps its own cache.
        /// </summary>
        public string GetConfigFileName()
        {
            return string.Format("{0}_{1}_{2}", Program.Instance.CurrentMellaTiaSettings.ServerAddress, WinUtility.GetCurrentLogedOnUser(), ConfigWatcher.ConfigFileName);
        }
        #endregion Private helper Methods
    }
}
