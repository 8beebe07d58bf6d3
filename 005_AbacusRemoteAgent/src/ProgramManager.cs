/*
 * ProgramManager is a process-wide singleton that takes one operation request (an opType plus up
 * to eight string parameters) and either shows a form for it or starts a background sync task that
 * ends the process when it finishes. Before each dispatch it closes and disposes any forms it
 * still holds, and it makes sure the shared popup data folder exists with its permissions set.
 * Runtime settings are read lazily from an XML config file one directory above the executable, and
 * server connection info is built from those settings on first use. CloseApplication drops the
 * form references, runs temp-file cleanup for the profile and import-from-file flows, then exits
 * with code 0. Unknown operations and errors during dispatch exit with code 99.
 */
using Abacus.Remote.Data;
using Abacus.RemoteAgent.Common;
using DalvoZa.Common;
using DalvoZa.LogManagement;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Threading.Tasks;

namespace Abacus.RemoteAgent
{
    public class ProgramManager
    {
        #region Private objects
        /// <summary>
        /// Created eagerly by the static field initializer. Because the constructor rethrows, a
        /// failure there surfaces as a TypeInitializationException on the first access to
        /// ProgramManager.
        /// </summary>
        private static ProgramManager _Instance = new ProgramManager();
        private MessageHandler _messageHandler = null;

        /// <summary>
        /// Stays null until RuntimeSettings is first read, and stays null if the config file is
        /// missing or cannot be parsed.
        /// </summary>
        private RuntimeSettingsConfig _runtimeSettingsConfig;
        /// <summary>
        /// Built once, by PrepareServerInfo, from the runtime settings.
        /// </summary>
        private ServerInfo _serverInfo;
        /// <summary>
        /// Looked up in the parent of the executable's directory, not beside the executable.
        /// </summary>
        private const string _configFileName = "Abacus.Runtime.Settings.config";
        /// <summary>
        /// Each form field holds the form shown by the current request. ClearExistingWindow closes,
        /// disposes and nulls them, and CloseApplication uses them to decide which cleanup to run.
        /// </summary>
        private frmDriverInstall _frmDriverInstall;
        private frmPrinterProfile _frmPrinterProfile;
        private FrmInstallStatus _frmInstallStatus;
        private frmADTree _frmAdTree;
        private frmADObjectSelector _frmAdObjectSelector;
        private frmImportPrinters _importPrinters;
        private frmImportPrintersFromFile _frmImportPrintersFromFile;
        #endregion

        /// <summary>
        /// Captures the identity of the account running the process once, so the rest of the agent
        /// reads it from LogedOnUserConfiguration.
        /// </summary>
        public ProgramManager()
        {
            try
            {
                _messageHandler = new MessageHandler();                
                _UserConfiguration = new UserConfiguration();
                // The user SID in string form, taken from the process token.
                _UserConfiguration.SID = WindowsIdentity.GetCurrent().User.Value;

                _UserConfiguration.LogedOnUserName = WinUtility.GetCurrentLogedOnUser();
                _UserConfiguration.LogedOnUserFQDN = WindowsIdentity.GetCurrent().Name;
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Exception occured in ProgramManager.Initialize");
                // Rethrown after logging, so the singleton is never left half-built.
                throw;
            }
        }

        #region Public properties
        public static ProgramManager Instance => _Instance;
        public RuntimeSettingsConfig RuntimeSettings
        {
            get
            {
                // A missing or unreadable file makes this return null. The read is then tried
                // again on every later access, because the cache check only looks for null.
                if (_runtimeSettingsConfig == null) GetRuntimeSettingsConfig();
                return _runtimeSettingsConfig;
            }
        }

        public MessageHandler MessageHandler => _messageHandler;

        /// <summary>
        /// Set by other code during the profile flow. CleanUpProfileDetails deletes the file or
        /// queue they name and resets each to empty; an empty value means there is nothing to
        /// clean.
        /// </summary>
        public string _ProfileTempPrinterName = "";
        public string _ProfileExportFilePath = "";

        private UserConfiguration _UserConfiguration = null;
        public UserConfiguration LogedOnUserConfiguration => _UserConfiguration;
        public ServerInfo AgentServerInfo
        {
            get
            {
                // Goes through PrepareServerInfo, which reads RuntimeSettings and so may trigger
                // the config file read first.
                if (_serverInfo == null) PrepareServerInfo();
                return _serverInfo;
            }
        }
        #endregion

        #region Functions
        /// <summary>
        /// The meaning of p1 to p8 depends on opType. Form cases return once the form is shown, and
        /// sync cases return once the task is queued. Each sync task ends the process through
        /// CloseApplication when its work completes.
        /// </summary>
        public void HandleRequest(string opType, string p1, string p2, string p3, string p4, string p5, string p6, string p7, string p8)
        {
            try
            {
                // For onedriveauth the parameters are kept out of the log, and only the operation
                // name is written.
                if (opType == "onedriveauth")
                    LogHelper.LogInformation("Processing request optype: {0}", opType);
                else
                    LogHelper.LogInformation("Processing request optype: {0} , p1 :{1}, p2:{2}, p3:{3}, p4 :{4}, p5:{5}, p6:{6}, p7:{7}, p8:{8}",
                        opType, p1, p2, p3, p4, p5, p6, p7, p8);
                // Runs before the new form is created, so at most one form from this class is held
                // at a time.
                ClearExistingWindow();
                // Errors in the folder check are logged inside it and do not stop the dispatch.
                CheckPopupDataFolder();
                switch (opType)
                {
                    case "drvconfig":
                        _frmDriverInstall = new frmDriverInstall(p1);
                        _frmDriverInstall.Show();
                        break;
                    case "profile":

                        // Maps p1 to p8 onto the profile in order. p7 is read as an integer and
                        // converted to PortType, and p8 is read as an integer port.
                        var _profileConfiguration = new ProfileConfiguration();
                        _profileConfiguration.DriverId = p1;
                        _profileConfiguration.SessionId = p2;
                        _profileConfiguration.Title = p3;
                        _profileConfiguration.Comments = p4;
                        _profileConfiguration.ProfileID = p5;
                        _profileConfiguration.DeviceIP = p6;
                        _profileConfiguration.DevicePortType = p7.AsInt().ConvertToEnum<PortType>();
                        _profileConfiguration.DevicePort = p8.AsInt();


                        _frmPrinterProfile = new frmPrinterProfile(_profileConfiguration);
                        _frmPrinterProfile.Show();
                        // InitData is called after Show, so the form is already visible when its
                        // data is loaded.
                        _frmPrinterProfile.InitData();
                        break;
                    case "installprinter":
                        // The first argument is 1 here, 2 for RepairQueues and 3 for DeleteQueue.
                        // The same form serves all three with the same p1 to p3.
                        _frmInstallStatus = new FrmInstallStatus(1, p1, p2, p3);
                        _frmInstallStatus.Show();
                        break;

                    case "remotequeueimport":
                        _importPrinters = new frmImportPrinters();
                        _importPrinters.Show();
                        break;

                    case "openadtree":
                        _frmAdTree = new frmADTree(p1);
                        _frmAdTree.Show();
                        break;
                    case "openadobjselector":
                        _frmAdObjectSelector = new frmADObjectSelector(p1);
                        _frmAdObjectSelector.Show();
                        break;
                    case "SyncDevice":
                        // Runs on the thread pool, so HandleRequest returns at once. The outer
                        // catch does not see exceptions raised inside the task, which runs after
                        // this method has returned.
                        Task.Run(() =>
                        {
                            RemoteAgentManager _agentmgr = new RemoteAgentManager();
                            // p1 is read as a boolean flag for the device sync.
                            _agentmgr.SyncDevices(p1.AsBool());
                            CloseApplication();
                        });
                        break;
                    // With p2 equal to "2" the order is: verify printer ACLs, sync the profile,
                    // then run the track device sync. Any other p2 value, including empty, runs
                    // only the profile sync.
                    case "SyncProfile":
                        Task.Run(() =>
                        {
                            RemoteAgentManager _agentmgr = new RemoteAgentManager();
                            // P2 - 1 -Normal login, 2- fallback
                            if (!string.IsNullOrEmpty(p2) && p2 == "2") _agentmgr.VerifyPrinterACLOnUserLogin();
                            _agentmgr.SyncProfile(p1);
                            if (!string.IsNullOrEmpty(p2) && p2 == "2")
                            {
                                // A failure in the fallback track sync is logged and swallowed, so
                                // CloseApplication below still runs.
                                try
                                {
                                    LogHelper.LogInformation("RemoteAgentManger.OnUserLogin : initiating track sync device as fallback");
                                    // The communicator is given the cached runtime settings, which
                                    // are null if the config file was not found.
                                    Abacus.RemoteAgent.HttpRequestHandler.TrackCommunicator _mtrackCommunicatorHandler = new Abacus.RemoteAgent.HttpRequestHandler.TrackCommunicator(ProgramManager.Instance.RuntimeSettings);
                                    _mtrackCommunicatorHandler.SyncDevice();
                                }
                                catch (Exception exc)
                                {
                                    LogHelper.LogException(exc, "RemoteAgentManger.OnUserLogin : Track sync device as fallback failed.");
                                }
                            }
                            CloseApplication();
                        });
                        break;
                    // Unlike SyncProfile, this path always runs the track device sync after the
                    // ACL check.
                    case "VerifyPrinterACLOnUserLogin":
                        Task.Run(() =>
                        {
                            RemoteAgentManager _agentmgr = new RemoteAgentManager();
                            _agentmgr.VerifyPrinterACLOnUserLogin();
                            try
                            {
                                LogHelper.LogInformation("RemoteAgentManger.OnUserLogin : initiating track sync device as fallback");
                                Abacus.RemoteAgent.HttpRequestHandler.TrackCommunicator _mtrackCommunicatorHandler = new Abacus.RemoteAgent.HttpRequestHandler.TrackCommunicator(ProgramManager.Instance.RuntimeSettings);
                                _mtrackCommunicatorHandler.SyncDevice();
                            }
                            catch (Exception exc)
                            {
                                LogHelper.LogException(exc, "RemoteAgentManger.OnUserLogin : Track sync device as fallback failed.");
                            }
                            // Reached even when the track sync fails, because that failure is
                            // caught above.
                            CloseApplication();
                        });
                        break;
                    case "rqmimportfrmFile":
                        _frmImportPrintersFromFile = new frmImportPrintersFromFile();
                        _frmImportPrintersFromFile.Show();
                        break;

                    
                    case "onedriveauth":
                        // Builds the server info directly, since the field is read here instead of
                        // through AgentServerInfo.
                        if (_serverInfo == null)
                        {
                            PrepareServerInfo();
                        }

                        // The handler receives p2 and p1 in that order, together with the
                        // custom-scheme redirect URI that launched this operation. A false result
                        // shows the error box; a true result shows the success box.
                        MSCallHandler _msHandler = new MSCallHandler(_serverInfo);                        
                        if (!_msHandler.ProcessOneDriveAuthCode(p2, p1, "abacusremoteop://onedriveauth"))
                        {
                            LogHelper.LogInformation("Failed to connect to OneDrive.");                                                        
                            AutoCloseMessageBox _msg = new AutoCloseMessageBox(15, "Something went wrong. Please try again to login", MessageIconYype.Error);
                            _msg.Show();
                        }
                        else
                        {
                            LogHelper.LogInformation("OneDrive access successfully saved.");
                            string _message="You are successfully connected to your OneDrive Business account. It is safe to close the login browser windows (even if the page appears to be still processing).";
                            AutoCloseMessageBox _msg = new AutoCloseMessageBox(15, _message, MessageIconYype.Success);
                            _msg.Show();
                        }
                        // This case does not call CloseApplication, so the process stays up while
                        // the message box is showing.
                        break;
                    case "testmessage":
                        // Shows the OneDrive success message without any authentication, using the
                        // same text as the success branch above.
                        string _message1 = "You are successfully connected to your OneDrive Business account. It is safe to close the login browser windows (even if the page appears to be still processing).";
                        
                        AutoCloseMessageBox _msg1 = new AutoCloseMessageBox(15, _message1, MessageIconYype.Success);
                        _msg1.Show();
                        break;

                    case "RepairQueues":
                        _frmInstallStatus = new FrmInstallStatus(2, p1, p2, p3);
                        _frmInstallStatus.Show();
                        break;

                    case "DeleteQueue":
                        _frmInstallStatus = new FrmInstallStatus(3, p1, p2, p3);
                        _frmInstallStatus.Show();
                        break;
                    default:
                        LogHelper.LogError("ProgramManager : Invalid optype. {0}", opType);
                        LogHelper.LogInformation("ProgramManager : Closing app.");
                        // Unknown operation types end the process at once with exit code 99.
                        Environment.Exit(99);
                        break;
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Exception occured in ProgramManager.ProcessRequest");
                // Any exception raised while dispatching synchronously also ends the process with
                // code 99; sync tasks are not covered.
                Environment.Exit(99);
            }
        }
        /// <summary>
        /// Ensures CommonApplicationData\FenteMex\PopupData exists and applies its permissions when
        /// needed. Permissions are applied when the folder had to be created, or when PopupData.dat
        /// is missing. For example, if the folder exists but has no PopupData.dat, the permission
        /// step runs again on each request until that file appears.
        /// </summary>
        private void CheckPopupDataFolder()
        {
            try
            {
                bool _checkPermissions = false;
                string _path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                var _popUpDataFolder = Path.Combine(_path, "FenteMex", "PopupData");
                if (!Directory.Exists(_popUpDataFolder))
                {
                    LogHelper.LogInformation("ProgramManager.CheckPopupDataFolder : Creating popupdata folder.");
                    Directory.CreateDirectory(_popUpDataFolder);
                    _checkPermissions = true;
                }

                if (!File.Exists(Path.Combine(_popUpDataFolder, "PopupData.dat"))) _checkPermissions = true;
                if (_checkPermissions)
                {
                    PrinterManger _printerMgr = new PrinterManger();
                    LogHelper.LogInformation("ProgramManager.CheckPopupDataFolder : Setting popupdata folder permission.");
                    _printerMgr.SetPopupFolderPermission();
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, so a request still proceeds without the folder or
                // permissions.
                LogHelper.LogException(ex, "Exception occured in ProgramManager.CheckPopupDataFolder");
            }
        }
        /// <summary>
        /// Closes then disposes each held form. The empty catch means an exception on one form
        /// skips the forms after it. The finally block still nulls all seven references, so none
        /// are reused on the next request.
        /// </summary>
        public void ClearExistingWindow()
        {
            try
            {
                if (_frmDriverInstall != null)
                {
                    _frmDriverInstall.Close();
                    _frmDriverInstall.Dispose();
                }

                if (_frmPrinterProfile != null)
                {
                    _frmPrinterProfile.Close();
                    _frmPrinterProfile.Dispose();
                }

                if (_frmInstallStatus != null)
                {
                    _frmInstallStatus.Close();
                    _frmInstallStatus.Dispose();
                }
                if (_frmAdTree != null)
                {
                    _frmAdTree.Close();
                    _frmAdTree.Dispose();
                }
                if (_frmAdObjectSelector != null)
                {
                    _frmAdObjectSelector.Close();
                    _frmAdObjectSelector.Dispose();
                }

                if (_importPrinters != null)
                {
                    _importPrinters.Close();
                    _importPrinters.Dispose();
                }


                if (_frmImportPrintersFromFile != null)
                {
                    _frmImportPrintersFromFile.Close();
                    _frmImportPrintersFromFile.Dispose();
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                _frmDriverInstall = null;
                _frmPrinterProfile = null;
                _frmInstallStatus = null;
                _frmAdTree = null;
                _frmAdObjectSelector = null;
                _importPrinters = null;
                _frmImportPrintersFromFile = null;
            }
        }
        /// <summary>
        /// Does not close the forms; it only logs, runs cleanup for the profile and
        /// import-from-file flows, and drops the references. The finally block exits with code 0
        /// even if cleanup throws, so this method never returns to its caller.
        /// </summary>
        public void CloseApplication()
        {
            try
            {
                if (_frmDriverInstall != null)
                {
                    LogHelper.LogInformation("Closing driver install.");
                    _frmDriverInstall = null;
                }

                if (_frmPrinterProfile != null)
                {
                    LogHelper.LogInformation("Closing printer profile.");
                    // Deletes the exported profile file and removes the temporary printer queue
                    // recorded in the public fields.
                    CleanUpProfileDetails();
                    _frmPrinterProfile = null;
                }

                if (_frmInstallStatus != null)
                {
                    LogHelper.LogInformation("Closing printer install.");
                    _frmInstallStatus = null;
                }

                if (_frmAdTree != null)
                {
                    LogHelper.LogInformation("Closing ADtree.");
                    _frmAdTree = null;
                }

                if (_importPrinters != null)
                {
                    LogHelper.LogInformation("Closing Import printer.");
                    _importPrinters = null;
                }

                if (_frmImportPrintersFromFile != null)
                {
                    LogHelper.LogInformation("Closing Import printer from file.");
                    // Removes the extracted import contents under the user temp folder.
                    CleanUpPrinterImportTempFiles();
                    _frmImportPrintersFromFile = null;
                }

            }
            catch (Exception ex)
            {                
                LogHelper.LogException(ex, "Exception occured in ProgramManager.ClearExistingWindow");
            }
            finally
            {
                LogHelper.LogInformation("ProgramManager : Closing app.");
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Brings each held form forward by calling its own ActivateWindow. Errors are logged and
        /// not rethrown.
        /// </summary>
        public void ActivateWindow()
        {
            try
            {
                if (_frmAdObjectSelector != null)
                {
                    _frmAdObjectSelector.ActivateWindow();
                }
                if (_frmAdTree != null)
                {
                    _frmAdTree.ActivateWindow();
                }
                if (_frmDriverInstall != null)
                {
                    _frmDriverInstall.ActivateWindow();
                }
                if (_frmInstallStatus != null)
                {
                    _frmInstallStatus.ActivateWindow();
                }
                if (_frmPrinterProfile != null)
                {
                    _frmPrinterProfile.ActivateWindow();
                }


            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, " ActivateWindow on second instance failed");
            }
        }

        public bool ProcessOneDriveAuthCode()
        {
            bool _retVal = false;
            try
            {
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "RemoteAgent->ProgramManager->ProcessOneDriveAuthCode");
            }
            return _retVal;
        }

        /// <summary>
        /// Deserializes the settings XML into _runtimeSettingsConfig. For an executable at
        /// &lt;root&gt;\bin\agent.exe, the file read is
        /// &lt;root&gt;\Abacus.Runtime.Settings.config. A missing file leaves the field null
        /// without logging anything, while a read or parse error is logged.
        /// </summary>
        private void GetRuntimeSettingsConfig()
        {
            StreamReader _streamReader = null;
            string _xmlString = string.Empty;
            try
            {
                DirectoryInfo _pathAppExecutable = Directory.GetParent(Assembly.GetExecutingAssembly().Location);
                string _configFilePath = Path.Combine(_pathAppExecutable.Parent.FullName, _configFileName);
                FileInfo _fileInfo = new FileInfo(_configFilePath);
                if (_fileInfo.Exists)
                {
                    _streamReader = new StreamReader(_configFilePath);
                    _xmlString = _streamReader.ReadToEnd();
                    _runtimeSettingsConfig = _xmlString.FromXMLToObject<RuntimeSettingsConfig>();
                    _streamReader.Close();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Unable to read settings from runtime settings config file");
            }
            finally
            {
                // The reader is closed in finally as well, so an exception during read or parse
                // does not leave the file handle open.
                if (_streamReader != null) _streamReader.Close();
            }
        }

        /// <summary>
        /// Each step resets its field after succeeding, so a second call does nothing. An exception
        /// while deleting the file is caught for the whole method, which also skips the queue
        /// removal.
        /// </summary>
        public void CleanUpProfileDetails()
        {
            try
            {
                LogHelper.LogInformation("ProgramManager.CleanUpProfile: Removing temp file");
                if (!string.IsNullOrEmpty(_ProfileExportFilePath))
                {
                    FileInfo _fileinfo = new FileInfo(_ProfileExportFilePath);
                    if (_fileinfo.Exists) _fileinfo.Delete();
                    _ProfileExportFilePath = string.Empty;
                }
                if (!string.IsNullOrEmpty(_ProfileTempPrinterName))
                {
                    PrinterManger _printerMgr = new PrinterManger();
                    _printerMgr.RemoveQueue(_ProfileTempPrinterName);
                    _ProfileTempPrinterName = string.Empty;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Error in frmPrinterProfile.CleanUpProfileDetails()");
            }
        }
        public void CleanUpPrinterImportTempFiles()
        {
            try
            {
                LogHelper.LogInformation("ProgramManager.CleanUpPrinterImportTempFiles: Removing temp file");
                // Path.GetTempPath gives the process user's temp folder. The ExtractedContents
                // folder is deleted recursively with everything inside it.
                var _tempPath = Path.Combine(Path.GetTempPath(), "FenteMex", "ExtractedContents");
                if (Directory.Exists(_tempPath)) Directory.Delete(_tempPath, true);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Error in frmPrinterProfile.CleanUpPrinterImportTempFiles()");
            }
        }

        /// <summary>
        /// The directory of the executing assembly itself, one level below where the runtime
        /// settings file is looked up.
        /// </summary>
        public string GetInstallPath
        {
            get
            {
                string _retvalue = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                return _retvalue;
            }

        }
        /// <summary>
        /// Only builds the per-user FenteMex path; nothing here creates the folder.
        /// </summary>
        public string GetUserAppDataPath
        {
            get
            {
                string _retvalue = WinUtility.GetAppDataPathForCurrentUser();
                string _path = System.IO.Path.Combine(_retvalue, "FenteMex");
                return _path;
            }
        }
        /// <summary>
        /// Same pattern as GetUserAppDataPath, applied to the user temp path that WinUtility
        /// returns.
        /// </summary>
        public string GetUserTempPath
        {
            get
            {
                string _retvalue = WinUtility.GetTempPathForCurrentUser();
                string _path = System.IO.Path.Combine(_retvalue, "FenteMex");
                return _path;
            }
        }
        /// <summary>
        /// Reads ProductVersion from the entry assembly's file version info. Any failure, such as a
        /// null entry assembly, returns an empty string.
        /// </summary>
        public string GetApplicationVersion
        {

            get
            {
                try
                {
                    var assemly = Assembly.GetEntryAssembly();
                    var versionInfo = FileVersionInfo.GetVersionInfo(assemly.Location);
                    var ver = versionInfo.ProductVersion;
                    return ver;
                }
                catch (Exception)
                {
                }
                return string.Empty;
            }
        }
        #region Private functions

        /// <summary>
        /// Copies address, port and SSL flag from RuntimeSettings. The property access may trigger
        /// the first read of the config file.
        /// </summary>
        private void PrepareServerInfo()
        {
            _serverInfo = new ServerInfo();
            _serverInfo.ServerAddress = RuntimeSettings.AbacusServerAddress;
            _serverInfo.Port = RuntimeSettings.AbacusServerPort;
            _serverInfo.UseSSL = RuntimeSettings.UseSSL;
        }

        #endregion
        #endregion



    }
}
