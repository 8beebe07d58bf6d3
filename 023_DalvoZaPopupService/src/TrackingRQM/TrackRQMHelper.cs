/*
 * Keeps an external tracking executable running next to this service and configured for it.
 * VerifyAndStartTrackingRQM is the entry point. When no process with the tracking name exists, it
 * writes the tracking settings into the 32-bit HKLM registry view and then launches the
 * executable. When the process exists but the pipe check through RQMTrackConnector fails, it kills
 * every instance and relaunches without rewriting the registry. Ports, SSL flag, server address
 * and temp paths all come from the MellaTiaSettings given to the constructor. The other public
 * methods are standalone helpers for service status, old-config cleanup and shared data folders.
 */
using DalvoZa.LogManagement;
using DalvoZa.Popup.Data;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using DalvoZa.Common;
using Microsoft.Win32;
using System.Diagnostics;
using System.Threading;

namespace DalvoZa.Popup.Service.TrackingRQM
{
    public class TrackRQMHelper
    {
        #region - Constant -

        /// <summary>
        /// GetProcessesByName matches names without the .exe extension, which is why this value
        /// differs from _trackRQMAppName. CheckMainTrackingExists also uses it as a service name.
        /// </summary>
        private const string _trackRQMProcessName = "AbacusClientTrackingService";
        private const string _trackRQMAppName = "AbacusClientTrackingService.exe";

        #endregion - Constant -

        #region - Variable -

        /// <summary>
        /// Read anew on each call, so changes to this settings object show up on the next registry
        /// write or URL build.
        /// </summary>
        public MellaTiaSettings _currentSettings;

        #endregion - Variable -

        #region - Constructor -

        public TrackRQMHelper(MellaTiaSettings CurrentSettings)
        {
            _currentSettings = CurrentSettings;
        }

        #endregion - Constructor -

        #region - Method -

        // Main method to start the
        // track RQM application.
        public void VerifyAndStartTrackingRQM()
        {
            try
            {
                // The registry is written only on this branch; the restart branch below keeps
                // whatever values are already stored.
                if (!RQMTrackingIsRunning())
                {
                    VerifyAndCreateRegistryForRQMTracking();
                    StartTrackingRQM();
                }
                else
                {
                    // Track RQM is running and we need to check whether pipe server is working as expected or not
                    var _connector = new RQMTrackConnector();
                    if (!_connector.VerifyPipeCommunication())
                    {
                        LogHelper.LogError("trackRQMHelper:VerifyAndStartTrackingRQM : RQM tracking is running but pipe server not responding.");
                        // KillTracking waits after killing, so the running check inside
                        // StartTrackingRQM no longer finds the old process and goes on to launch a
                        // new one.
                        KillTracking();
                        StartTrackingRQM();
                    }
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogException(exception, "trackRQMHelper:VerifyAndStartTrackingRQM : Failed.");
            }
        }

        // Get the assembly path on the disk
        private static string GetAssemblyPath()
        {
            // Location is the loaded assembly file, so this returns its folder, not the current
            // working directory.
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        // Start track RQM client.
        private void StartTrackingRQM()
        {
            try
            {
                // Checked again here because this method is also reached after KillTracking; if an
                // instance survived, nothing new is launched.
                if (!RQMTrackingIsRunning())
                {
                    LogHelper.LogDebug("Starting Traking RQM application.");
                    GetTrackingAPIURL();

                    // GetAssemblyPath already returns a folder, so this goes up one more level. An
                    // assembly in C:\App\Service gives
                    // C:\App\Abacus.RemoteAgent\TrackingRQM\AbacusClientTrackingService.exe.
                    string trackRQMAppPath = Path.GetDirectoryName(GetAssemblyPath());
                    trackRQMAppPath = Path.Combine(trackRQMAppPath, "Abacus.RemoteAgent\\TrackingRQM", _trackRQMAppName);
                    ProcessStartInfo processStartInfo = new ProcessStartInfo();
                    LogHelper.LogDebug("TrackingRQM EXE Path = {0}", trackRQMAppPath);

                    processStartInfo.FileName = trackRQMAppPath;
                    processStartInfo.Arguments = string.Format("/RQM");
                    processStartInfo.RedirectStandardOutput = false;
                    processStartInfo.UseShellExecute = false;
                    processStartInfo.CreateNoWindow = true;
                    processStartInfo.Verb = "runas";

                    // Start the process with the info we specified.
                    LogHelper.LogInformation("Starting Traking RQM application Arg:{0}", processStartInfo.Arguments);
                    // Disposing the Process object only releases this service's handle; the
                    // launched executable keeps running.
                    using (Process process = new Process())
                    {
                        process.EnableRaisingEvents = true;
                        process.StartInfo = processStartInfo;
                        process.Start();
                    }
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogException(exception, "trackRQMHelper:StartTrackingRQMApplication : Failed.");
            }
        }

        // Get Tracking API URL.
        private string GetTrackingAPIURL()
        {
            int portNumber = _currentSettings.PopupPort;
            bool useSSL = _currentSettings.UseSSL;

            return string.Format("{0}://localhost:{1}/", useSSL ? "https" : "http", portNumber);
        }

        // Verifies if there is an old tracking config xml file
        // if present then delete it.
        public void DeleteOldTrackingConfig()
        {
            try
            {
                // This is the same folder the executable is launched from, so the deleted XML sits
                // beside it.
                string trackRQMApplicationPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(GetAssemblyPath()), "Abacus.RemoteAgent\\TrackingRQM");
                string trackRQMConfigPath = System.IO.Path.Combine(trackRQMApplicationPath, "AbacusTrackingConfig.xml");

                if (System.IO.File.Exists(trackRQMConfigPath))
                {
                    System.IO.File.Delete(trackRQMConfigPath);
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogException(exception, "trackRQMHelper:DeleteOldTrackingConfig : Failed.");
            }
        }

        // Checks if the RQM application process exists in the System.
        public bool RQMTrackingIsRunning()
        {
            // Any local process with this name counts, whatever session it runs in and whoever
            // started it.
            if (Process.GetProcessesByName(_trackRQMProcessName).Length == 0)
            {
                return false;
            }
            return true;
        }

        public void KillTracking()
        {
            try
            {
                LogHelper.LogInformation("trackRQMHelper:Killing existing tracking application.");
                string processName = _trackRQMProcessName;
                // process ending.. kill..
                Process[] processes = Process.GetProcessesByName(processName);
                // Waits only when something was killed, because Kill returns before the process
                // has fully exited. An exception from one Kill skips the remaining processes and
                // the wait.
                if (processes.Length > 0)
                {
                    foreach (var p in processes)
                    {
                        p.Kill();
                    }
                    Thread.Sleep(2000);
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogException(exception, "trackRQMHelperKillTracking : Failed.");
            }
        }

        public string GetApplicationTempPath
        {
            // Only builds the path; nothing here creates the directory.
            get { return Path.Combine(WinUtility.GetTempPathForCurrentUser(), "FenteMex"); }
        }

        // Check if the main tracking service is running.
        public bool CheckMainTrackingExists()
        {
            bool updateValFlag = false;
            string scName = _trackRQMProcessName;
            try
            {
                // String.Equals is ordinal and case-sensitive, so the installed service name has
                // to match exactly.
                updateValFlag = ServiceController.GetServices()
                              .Any(serviceController =>
                                       serviceController.ServiceName.Equals(scName));

                if (updateValFlag)
                {
                    ServiceController serviceController = new ServiceController
                    {
                        ServiceName = scName
                    };

                    // A service that is installed but stopped, paused or pending counts as not
                    // existing; only Running yields true.
                    if (serviceController.Status != ServiceControllerStatus.Running)
                    {
                        updateValFlag = false;
                    }
                }
            }
            catch (Exception expection)
            {
                LogHelper.LogException(expection, "CheckMainTrackingExists : Failed.");
            }

            return updateValFlag;
        }

        private void VerifyAndCreateRegistryForRQMTracking()
        {
            try
            {
                int autoCleanupFiles = 0x18;
                string trackingApplicationPath = Path.GetDirectoryName(GetAssemblyPath());
                string trackingTempDirPath = Path.Combine(trackingApplicationPath, "Abacus.RemoteAgent\\TrackingRQM");
                // Directory failures are caught and logged here, so the registry values below are
                // still written.
                try
                {
                    if (!Directory.Exists(_currentSettings.RQMSplTempPath))
                    {
                        Directory.CreateDirectory(_currentSettings.RQMSplTempPath);
                    }
                    if (!Directory.Exists(trackingTempDirPath))
                    {
                        Directory.CreateDirectory(trackingTempDirPath);
                    }
                }
                catch (Exception exception)
                {
                    LogHelper.LogException(exception, "ServiceHandler:VerifyAndCreateRegistryForRQMTracking : Failed to create temp directory. RQMSplTempPath: {0} , TrackingTempDirPath: {1}", _currentSettings.RQMSplTempPath, trackingTempDirPath);
                }
                // Registry32 selects the 32-bit view, which on 64-bit Windows lands under
                // WOW6432Node, where 32-bit readers see these values.
                using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
                {
                    // CreateSubKey opens the key when it already exists, so each run overwrites
                    // the values below instead of failing. It needs write access to HKLM.
                    using (RegistryKey subKeyTracking = baseKey.CreateSubKey("SOFTWARE\\Abacus\\Abacus Tracking"))
                    {
                        subKeyTracking.SetValue("AutoAddNewPrinters", 0);
                        // 0x48 is 72 hours.
                        subKeyTracking.SetValue("CleanupScheduleHours", 0x48);
                        // ClientPort, RQMPort and the port inside RQMUrl all come from PopupPort,
                        // so they stay consistent with one another.
                        subKeyTracking.SetValue("ClientPort", _currentSettings.PopupPort);
                        subKeyTracking.SetValue("DefaultTrackOption", 1);
                        subKeyTracking.SetValue("DirectBilling", 0);
                        subKeyTracking.SetValue("Enable", 1);
                        subKeyTracking.SetValue("EnableBackupMonitor", 0);
                        subKeyTracking.SetValue("EnableFieryDuplexSplCase", 0);
                        subKeyTracking.SetValue("InstallPath", Path.Combine(trackingApplicationPath, "Abacus.RemoteAgent\\TrackingRQM"));
                        // GetJobStoreBasePath creates the store folder as a side effect of
                        // producing this value.
                        subKeyTracking.SetValue("JobStorePath", GetJobStoreBasePath());
                        subKeyTracking.SetValue("NotifyToSatelliteServer", 0);
                        subKeyTracking.SetValue("OutOfProcess", 1);
                        subKeyTracking.SetValue("PauseJobOK", 1);
                        subKeyTracking.SetValue("PrePostPRJobs", 0);
                        subKeyTracking.SetValue("PreprocessRedirectJobs", 1);
                        subKeyTracking.SetValue("PrinterTrackOption", 1);
                        subKeyTracking.SetValue("ReleaseJobsOnCommFailure", 1);
                        subKeyTracking.SetValue("ReprocessFailed", 1);
                        subKeyTracking.SetValue("ResubmitFailedActivities", 1);
                        subKeyTracking.SetValue("ServerAddress", _currentSettings.RQMTrackServerAddress);
                        subKeyTracking.SetValue("ServerPort", _currentSettings.RQMTrackServerPort);
                        // A bool cannot be stored as a DWORD, so the flag is mapped to 1 or 0. The
                        // plain int values elsewhere are stored as DWORD by default.
                        subKeyTracking.SetValue("IsSSL", _currentSettings.RQMTrackServerUseSSL ? 1 : 0, RegistryValueKind.DWord);
                        subKeyTracking.SetValue("SplTempPath", _currentSettings.RQMSplTempPath);
                        subKeyTracking.SetValue("TempDirectory", trackingTempDirPath);
                        subKeyTracking.SetValue("TrackDocAttr", 1);
                        subKeyTracking.SetValue("TrackNewPrinterAuto", 0);
                        subKeyTracking.SetValue("AutoCleanupFiles", autoCleanupFiles);
                        subKeyTracking.SetValue("WFHEnabled", 0);
                        subKeyTracking.SetValue("RQMEnabled", 1);
                        subKeyTracking.SetValue("EnableAlternateSubmission", 1);
                        subKeyTracking.SetValue("RQMPort", _currentSettings.PopupPort);
                        subKeyTracking.SetValue("RQMUrl", GetTrackingAPIURL());
                        subKeyTracking.SetValue("KeepDriverSettings", 0);
                        subKeyTracking.SetValue("CheckProfileAfterPrint", _currentSettings.RQMRefreshProfileAfterPrint ? 1 : 0);
                        subKeyTracking.SetValue("RQM_KeepJobInClient", _currentSettings.RQMKeepJobInClient ? 1 : 0);
                        subKeyTracking.SetValue("RQM_KeepJobInServer", _currentSettings.RQMKeepJobInServer ? 1 : 0);
                        subKeyTracking.SetValue("UseXPS2GDIRawJobs", 1);
                        subKeyTracking.Close();
                    }
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogException(exception, "ServiceHandler:VerifyAndCreateRegistryForRQMTracking : Failed.");
            }
        }

        /// <summary>
        /// Reverses UTF-16 code units, so surrogate pairs come out split; a null argument throws
        /// from Reverse.
        /// </summary>
        public string ReverseString(string srtVarable)
        {
            return new string(srtVarable.Reverse().ToArray());
        }

        public string GetJobStoreBasePath()
        {
            // With CommonApplicationData at C:\ProgramData, this returns
            // C:\ProgramData\FenteMex\PopupData\Store and creates it if it is missing.
            string text = Path.Combine(GetCommonAppDataPath(), "Store");
            if (!Directory.Exists(text))
            {
                Directory.CreateDirectory(text);
            }
            return text;
        }

        public string GetCommonAppDataPath()
        {
            // Directory.CreateDirectory also creates any missing parents, so FenteMex and
            // PopupData both appear on the first call.
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "FenteMex", "PopupData");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

        #endregion - Method -
    }
}
