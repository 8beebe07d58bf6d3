/*
 * Installs, repairs, removes and imports printer queues on this machine against a remote server.
 * Server data comes through one ApiCommunicator, and PrinterManger and DriverManger do the local
 * work. Downloaded driver, profile and certificate files feed a PrinterInstallationRequest. A
 * local install history records each queue's cache version and the user entries in its ACL. A
 * device cache config holds the last stored cache and sync versions. SyncDevices and
 * InstallPrinter check both to skip queues already installed at the same version. Changed device
 * sets are registered or unregistered with the server, and most flows end with a
 * TrackCommunicator.SyncDevice call in a finally block.
 */
using Abacus.Remote.Data;
using Abacus.RemoteAgent.DTO;
using Abacus.RemoteAgent.Helper;
using Abacus.RemoteAgent.HttpRequestHandler;
using DalvoZa.Common;
using DalvoZa.LogManagement;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Printing;
using System.Threading;

namespace Abacus.RemoteAgent
{
    /// <summary>
    /// Holds no state apart from the API communicator. Each method builds its own CommonHelper,
    /// DriverManger, PrinterManger and history or cache helpers, so calls do not share local
    /// objects. The only data they share lives in the install history and device cache config
    /// stores that those helpers read and write.
    /// </summary>
    public class RemoteAgentManager
    {
        /// <summary>
        /// Created once in the constructor and used by every method for server calls: package
        /// details, remote configuration, driver and profile uploads, and device registration and
        /// unregistration.
        /// </summary>
        private ApiCommunicator apiHelper;
        /// <summary>
        /// Reads ProgramManager.Instance.AgentServerInfo only at construction, so this instance
        /// keeps using that server info for its whole lifetime.
        /// </summary>
        public RemoteAgentManager()
        {
            // The catch rethrows unchanged, so a failure creating the communicator reaches the
            // caller and no instance is produced.
            try
            {

                apiHelper = new ApiCommunicator(ProgramManager.Instance.AgentServerInfo);
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Installs one server-side device package on demand. It fetches the package for the
        /// current user and skips installation when the install history already has the same cache
        /// version and the queue exists. Otherwise it reuses a matching installed driver or
        /// downloads and unpacks one, downloads any profile and IPP certificate, and installs the
        /// queue. It then records history, applies the profile and the user ACL, and registers the
        /// queue with the server. Returns false on the early failures and true once InstallPackage
        /// succeeds and the profile and ACL steps pass.
        /// </summary>
        public bool InstallPrinter(Guid packageID, out string errMessage)
        {
            bool isSuccess = false;
            errMessage = string.Empty;
            string tempDriverFolder = string.Empty;
            string infPath = string.Empty;
            bool isDriverPresent = false;
            string profilepath = string.Empty;
            Version presentDriverVersion = new Version("0.0.0.0");
            Version expectedDriverVersion = new Version("0.0.0.0");
            try
            {

                // An empty id returns at once. The finally block below still runs, so even this
                // early exit triggers the track sync.
                if (packageID == Guid.Empty)
                {
                    errMessage = "Invalid package info";
                    LogHelper.LogError("RemoteAgentManager.InstallPrinter : Empty package id passed");
                    return false;
                }
                CommonHelper helper = new CommonHelper();
                DriverManger manger = new DriverManger();
                // Package details are requested for the Windows user that WinUtility reports as
                // logged on, not for the account the agent runs under.
                DevicePackageInfo devicePackageInfo = apiHelper.GetDevicePackageDetails(packageID, WinUtility.GetCurrentLogedOnUser());
                if (devicePackageInfo == null || devicePackageInfo.DeviceInfo == null)
                {
                    errMessage = "Failed to get device package info";
                    LogHelper.LogError("RemoteAgentManager.InstallPrinter : Empty or invalid device package details. {0}", devicePackageInfo.ToXml());
                    return false;
                }
                #region  Check printer already installed
                DeviceInstallHistoryHelper deviceInstallationHelper = new DeviceInstallHistoryHelper();
                DeviceInstallHistory printerInfo = deviceInstallationHelper.GetItem(devicePackageInfo.DeviceInfo.Name);
                // Skip rule: a history entry must exist for this device name, its CacheVersion
                // must equal either the auto-deploy-off or the auto-deploy-on version of the
                // package, and the queue must be present in PrinterSettings.InstalledPrinters. If
                // the queue was removed by hand, the third test fails and a full reinstall follows
                // even though history still matches.
                if (printerInfo != null && (printerInfo.CacheVersion == devicePackageInfo.DeviceCacheVersionAutoDeployOff
                    || printerInfo.CacheVersion == devicePackageInfo.DeviceCacheVersionAutoDeployOn)
                    && CheckPrinterExist(devicePackageInfo.DeviceInfo.Name))
                {
                    LogHelper.LogInformation("RemoteAgentManager.SyncDevices : Skipping printer installation as printer already installed with same cache version. {0}", devicePackageInfo.DeviceInfo.Name);

                    LogHelper.LogInformation("RemoteAgentManager.SyncDevices : Checking printer ACL as user has the permission. {0}", devicePackageInfo.DeviceInfo.Name);
                    // Only the plain user name is checked, not the FQDN. When it is missing, mode
                    // 1 of PrepareUserACL appends both name and FQDN to the stored users, and the
                    // ACL is reapplied with the whole list. That keeps earlier users' access while
                    // adding this user.
                    if (!printerInfo.UserInfo.Contains(ProgramManager.Instance.LogedOnUserConfiguration.LogedOnUserName))
                    {
                        LogHelper.LogInformation("RemoteAgentManager.SyncDevices : Applying printer ACL as the user doesnot have permission. {0}", devicePackageInfo.DeviceInfo.Name);
                        Tuple<string[], string[]> userDetails = PrepareUserACL(1, printerInfo.UserInfo, printerInfo.AdminUserInfo,
                            ProgramManager.Instance.LogedOnUserConfiguration);

                        if (new PrinterManger().ApplyACLRestricted(devicePackageInfo.DeviceInfo.Name, userDetails.Item1,
                                userDetails.Item2, out errMessage))
                        {
                            LogHelper.LogInformation("RemoteAgentmanger.InstallPrinter: Apply ACL restricted. {0}", devicePackageInfo.DeviceInfo.Name);
                            // The history entry is written again with the widened user list and
                            // the cache version it already had, so the next check finds the user
                            // present.
                            deviceInstallationHelper.AddItem(new DeviceInstallHistory
                            {
                                PrinterName = devicePackageInfo.DeviceInfo.Name,
                                CacheVersion = printerInfo.CacheVersion,
                                UserInfo = userDetails.Item1,
                                AdminUserInfo = userDetails.Item2,
                            });
                        }
                        else
                            LogHelper.LogError("RemoteAgentmanger.ProcessIndividualDeviceInstallation:  Apply ACL failed. {0}, Message :{1}",
                           devicePackageInfo.DeviceInfo.Name, errMessage);
                    }
                    // This branch reports success whether or not the ACL step above worked. An ACL
                    // failure is only logged, and errMessage is overwritten with the success text.
                    errMessage = "Printer install successfully";
                    return true;
                }
                #endregion
                // The driver store path is derived from DriverReference. It is both the download
                // target and the source that UnPackageDriver reads from.
                string driverFile = helper.GetDriverStorePath(devicePackageInfo.DriverInfo.DriverReference);
                //Check driver already installed
                if (!string.IsNullOrEmpty(devicePackageInfo.DriverInfo.DriverVersion))
                    expectedDriverVersion = new Version(devicePackageInfo.DriverInfo.DriverVersion);
                // The second argument is true only for an x86 package and the third only for a V4
                // driver class. The lookup matches the model name in the same architecture and
                // class that the package will install.
                var presentDriverInfo = manger.CheckPrinterDetails(devicePackageInfo.DriverInfo.ModelName,
                    devicePackageInfo.DriverInfo.DriverArchitecture == 
                    DriverArchitecture.ARCHITECTURE_X86		,devicePackageInfo.DriverInfo.DriverClass==DriverClass.V4);
                if (presentDriverInfo != null && !string.IsNullOrEmpty(presentDriverInfo.InfPath))
                {
                    if (!string.IsNullOrEmpty(presentDriverInfo.Version))
                        presentDriverVersion = new Version(presentDriverInfo.Version);
                    if (expectedDriverVersion.CompareTo(presentDriverVersion)==0)
                    {
                        LogHelper.LogInformation("frmDriverInstall.VerifyDriverInstallation : Driver already installed so skipping download . DriverName :{0}, version :{1}",
                            devicePackageInfo.DriverInfo.ModelName, devicePackageInfo.DriverInfo.DriverVersion);
                        isDriverPresent = true;
                        // infPath then points at the inf of the driver already on the machine, and
                        // DriverAlreadyInstalled is sent as true in the request.
                        infPath = presentDriverInfo.InfPath;
                    }
                }
                if (!isDriverPresent)
                {
                    LogHelper.LogInformation("RemoteAgentManager.InstallPrinter : Driver not exists. Downloading file");
                    // The download carries the repository URL and the driver checksum from the
                    // package, and writes to driverFile. A false result from DownloadFile ends the
                    // install before any local change is made.
                    FileDownloadRequest downloadRequest = new FileDownloadRequest()
                    {
                        ServerInfo = ProgramManager.Instance.AgentServerInfo,
                        DownloadType = DownloadType.Driver,
                        ReferenceID = devicePackageInfo.DriverInfo.DriverReference.AsString(),
                        FilePath = driverFile,
                        FileDownloadUrl = devicePackageInfo.RepositoryServer.Path,
                        FileCheckSum = devicePackageInfo.DriverInfo.DriverCheckSum
                    };
                    if (!manger.DownloadFile(downloadRequest))
                    {
                        errMessage = "Failed to download driver";
                        LogHelper.LogError("RemoteAgentManager.InstallPrinter : Failed to download driver. {0}", devicePackageInfo.DriverInfo.DriverId);
                        return false;
                    }
                    // The temp store folder is emptied first, so the tree that UnPackageDriver
                    // produces holds only this package's files. Both clearing and unpacking
                    // failures report the same "Failed to unpackage driver" text, and only the log
                    // line tells them apart.
                    tempDriverFolder = helper.GetDriverTempStorePath();
                    if (!manger.ClearDriverTempStore(tempDriverFolder))
                    {
                        errMessage = "Failed to unpackage driver";
                        LogHelper.LogError("RemoteAgentManager.InstallPrinter : Failed to clear temp store folder. {0}", devicePackageInfo.DriverInfo.DriverId);
                        return false;
                    }
                    if (!manger.UnPackageDriver(driverFile, tempDriverFolder))
                    {
                        errMessage = "Failed to unpackage driver";
                        LogHelper.LogError("RemoteAgentManager.InstallPrinter : Failed to unpackage driver. {0}", devicePackageInfo.DriverInfo.DriverId);
                        return false;
                    }
                    // The inf is expected at the top of the unpacked folder under the package's
                    // InfFileName. For example, if the temp folder is C:\Temp\Drv and InfFileName
                    // is model.inf, the path is C:\Temp\Drv\model.inf.
                    infPath = Path.Combine(tempDriverFolder, devicePackageInfo.DriverInfo.InfFileName);
                }
                //Check and download profile
                if (devicePackageInfo.ProfileInfo != null)
                {
                    // The profile path combines the profile reference with the device name. The
                    // download runs whenever ProfileInfo is present, without checking for an
                    // existing file at that path.
                    profilepath = helper.GetProfileStorePathWithReference(devicePackageInfo.ProfileInfo.ProfileReference, devicePackageInfo.DeviceInfo.Name);
                    LogHelper.LogInformation("RemoteAgentManager.InstallPrinter : Profile not exists. Downloading file");
                    FileDownloadRequest downloadRequest = new FileDownloadRequest()
                    {
                        ServerInfo = ProgramManager.Instance.AgentServerInfo,
                        DownloadType = DownloadType.Profile,
                        ReferenceID = devicePackageInfo.ProfileInfo.DriverProfileId.AsString(),
                        FilePath = profilepath,
                    };
                    if (!manger.DownloadFile(downloadRequest))
                    {
                        errMessage = "Failed to download profile";
                        LogHelper.LogError("RemoteAgentManager.InstallPrinter : Failed to download profile. {0}", devicePackageInfo.ProfileInfo.DriverProfileId);
                        return false;
                    }
                }
                // A device certificate is fetched only for IPP ports that name a certificate
                // reference. Other port types, or IPP without a reference, skip this step.
                if (devicePackageInfo.DeviceInfo.PortType == PortType.IPP && 
                    !string.IsNullOrEmpty(devicePackageInfo.DeviceInfo.DeviceCertificateRef))
                {
                    string deviceCertPath = helper.GetDeviceCertStorePath(devicePackageInfo.DeviceInfo.DeviceCertificateRef);
                    LogHelper.LogInformation("RemoteAgentManager.InstallPrinter : Device certificate not exists. Downloading file");
                    FileDownloadRequest downloadRequest = new FileDownloadRequest()
                    {
                        ServerInfo = ProgramManager.Instance.AgentServerInfo,
                        DownloadType = DownloadType.DeviceCertificate,
                        ReferenceID = devicePackageInfo.DeviceInfo.DeviceCertificateRef,
                        FilePath = deviceCertPath,
                    };
                    if (!manger.DownloadFile(downloadRequest))
                    {
                        errMessage = "Failed to download device certificate";
                        LogHelper.LogError("RemoteAgentManager.InstallPrinter : Failed to download device certificate. {0}", devicePackageInfo.DeviceInfo.DeviceCertificateRef);
                        return false;
                    }
                }
                //Prepare package and install
                DeviceCacheConfigHelper deviceCacheConfigHelper = new DeviceCacheConfigHelper();
                // Adds this one device's driver and profile references to the device cache config
                // before installing. PrepareDeviceList returns an empty list if it fails, and then
                // nothing is added.
                List<DeviceCacheInfo> deviceCacheInfos = PrepareDeviceList(devicePackageInfo);
                if(!deviceCacheInfos.IsEmptyCollection())
                    deviceCacheConfigHelper.AddDeviceData(deviceCacheInfos);

                // The request copies device, port and driver fields from the package one to one.
                // InfPath is set on both PrinterDetails and DriverDetails, pointing either at the
                // installed driver's inf or at the freshly unpacked one.
                PrinterInstallationRequest printerInstallationRequest = new PrinterInstallationRequest();
                printerInstallationRequest.RequestId = Guid.NewGuid();
                printerInstallationRequest.PrinterDetails = new PrinterConfiguration();
                printerInstallationRequest.PrinterDetails.Type = PrinterTypeEnum.LocalPrinter;
                printerInstallationRequest.PrinterDetails.PrinterName = devicePackageInfo.DeviceInfo.Name;
                // AsBool converts IsDefault for the request, while the later default-printer step
                // reads IsDefault directly as a bool.
                printerInstallationRequest.PrinterDetails.IsDefaultPrinter = devicePackageInfo.DeviceInfo.IsDefault.AsBool();
                printerInstallationRequest.PrinterDetails.DriverArchitecture = devicePackageInfo.DriverInfo.DriverArchitecture;
                printerInstallationRequest.PrinterDetails.DriverClassType = devicePackageInfo.DriverInfo.DriverClass;
                printerInstallationRequest.PrinterDetails.DriverName = devicePackageInfo.DriverInfo.ModelName;
                printerInstallationRequest.PrinterDetails.InfPath = infPath;
                printerInstallationRequest.PrinterDetails.PortConfiguration = new PrinterPortConfiguration();
                printerInstallationRequest.PrinterDetails.PortConfiguration.PortType = devicePackageInfo.DeviceInfo.PortType;
                printerInstallationRequest.PrinterDetails.PortConfiguration.PrinterIPAddress = devicePackageInfo.DeviceInfo.IPAddress;
                printerInstallationRequest.PrinterDetails.PortConfiguration.PortDetails = devicePackageInfo.DeviceInfo.PortValue;
                printerInstallationRequest.PrinterDetails.PortConfiguration.EnableLPRByteCounting = devicePackageInfo.DeviceInfo.EnableLPRByteCounting;
                printerInstallationRequest.PrinterDetails.PortConfiguration.SNMPStatusEnabled = devicePackageInfo.DeviceInfo.SNMPStatusEnabled;
                printerInstallationRequest.PrinterDetails.PortConfiguration.SNMPCommunityName = devicePackageInfo.DeviceInfo.SNMPCommunityName;
                printerInstallationRequest.PrinterDetails.PortConfiguration.SNMPDeviceIndex = devicePackageInfo.DeviceInfo.SNMPDeviceIndex;
                printerInstallationRequest.PrinterDetails.PortConfiguration.DeviceCertificateRef = devicePackageInfo.DeviceInfo.DeviceCertificateRef;
                printerInstallationRequest.PrinterDetails.PortConfiguration.CustomPortName = devicePackageInfo.DeviceInfo.CustomPortName;


                printerInstallationRequest.DriverDetails = new DriverConfiguration();
                printerInstallationRequest.DriverDetails.DriverType = DriverType.PC;
                printerInstallationRequest.DriverDetails.InfFilePath = infPath;
                printerInstallationRequest.DriverDetails.InfFileName = devicePackageInfo.DriverInfo.InfFileName;
                printerInstallationRequest.DriverDetails.ModelName = devicePackageInfo.DriverInfo.ModelName;
                printerInstallationRequest.DriverDetails.DriverArchitecture = devicePackageInfo.DriverInfo.DriverArchitecture;
                printerInstallationRequest.DriverDetails.DriverClass = devicePackageInfo.DriverInfo.DriverClass;
                printerInstallationRequest.DriverDetails.Version = devicePackageInfo.DriverInfo.DriverVersion;
                printerInstallationRequest.DriverDetails.DriverReference = devicePackageInfo.DriverInfo.DriverReference;
                // Tells the installer whether infPath came from a driver already on the machine
                // (true) or from the package just unpacked (false).
                printerInstallationRequest.DriverDetails.DriverAlreadyInstalled = isDriverPresent;
                printerInstallationRequest.UserConfiguration = ProgramManager.Instance.LogedOnUserConfiguration;

                // The same PrinterManger instance runs the install and then the profile, ACL,
                // bidirectional and default-printer steps on the new queue.
                PrinterManger installerInterface = new PrinterManger();
                // InstallPackage sets errMessage, and its result becomes the method's return value
                // unless a later profile or ACL step returns false.
                isSuccess = installerInterface.InstallPackage(printerInstallationRequest, out errMessage);
                if (isSuccess)
                {
                    LogHelper.LogInformation("RemoteAgentmanger.InstallPrinter: Printer installed successfully. {0}", printerInstallationRequest.PrinterDetails.PrinterName);

                    // History is written right after the install and before the profile and ACL
                    // steps. A failure in those steps still leaves a history entry. The
                    // CacheVersion stored is always the auto-deploy-off one, and the user list
                    // starts as just this user's name and FQDN with no admins.
                    deviceInstallationHelper.AddItem(new DeviceInstallHistory
                    {
                        PrinterName = devicePackageInfo.DeviceInfo.Name,
                        CacheVersion = devicePackageInfo.DeviceCacheVersionAutoDeployOff,//always use autodeploy off version
                        UserInfo = new string[] { ProgramManager.Instance.LogedOnUserConfiguration.LogedOnUserName,
                            ProgramManager.Instance.LogedOnUserConfiguration.LogedOnUserFQDN },
                        AdminUserInfo = new string[] { },
                    });

                    // The profile is applied only when the package had one and the downloaded file
                    // exists. A failed apply returns false even though the queue is already
                    // installed and recorded.
                    if (devicePackageInfo.ProfileInfo != null && System.IO.File.Exists(profilepath))
                    {
                        if (installerInterface.ApplyProfile(printerInstallationRequest.PrinterDetails.PrinterName, profilepath,out errMessage))
                            LogHelper.LogInformation("RemoteAgentmanger.InstallPrinter: Printer profile update successfully. {0}", printerInstallationRequest.PrinterDetails.PrinterName);
                        else
                        {
                            LogHelper.LogError("RemoteAgentmanger.InstallPrinter: Printer profile update failed. {0}, Msg : {1}", printerInstallationRequest.PrinterDetails.PrinterName, errMessage);
                            return false;
                        }

                    }
                    // Restricts the new queue to the logged-on user's name and FQDN, with an empty
                    // admin list. A failure returns false after install and history have already
                    // happened.
                    if (installerInterface.ApplyACLRestricted(printerInstallationRequest.PrinterDetails.PrinterName, new string[] { ProgramManager.Instance.LogedOnUserConfiguration.LogedOnUserName,
                        ProgramManager.Instance.LogedOnUserConfiguration.LogedOnUserFQDN },
                        new string[] { }, out errMessage))
                    {
                        LogHelper.LogInformation("RemoteAgentmanger.InstallPrinter: Apply ACL restricted. {0}", printerInstallationRequest.PrinterDetails.PrinterName);
                    }
                    else
                    {
                        LogHelper.LogError("RemoteAgentmanger.InstallPrinter: Apply ACL restricted failed. {0}, Msg : {1}", printerInstallationRequest.PrinterDetails.PrinterName, errMessage);
                        return false;
                    }
                    #region Device registration
                    List<string> devices = new List<string>();
                    devices.Add(printerInstallationRequest.PrinterDetails.PrinterName);
                    // Registers just this one queue name. The status is only logged and does not
                    // affect the return value.
                    var remoteRegStatus = apiHelper.RegisterRemoteDevices(devices);
                    LogHelper.LogInformation("RemoteAgentmanger.InstallPrinter: Register remote devices. Status: {0}", remoteRegStatus);
                    #endregion
                    // The bidirectional settings restore is skipped for USB and IPP ports. Its
                    // result, like that of SetDefaultPrinter below, is only logged through
                    // errMessage and does not change isSuccess.
                    if (printerInstallationRequest.PrinterDetails.PortConfiguration.PortType != DalvoZa.Common.PortType.USB
                        && printerInstallationRequest.PrinterDetails.PortConfiguration.PortType != DalvoZa.Common.PortType.IPP)
                    {
                        installerInterface.RestorePrinterBiDirectional(printerInstallationRequest.PrinterDetails.PrinterName, out errMessage);
                        LogHelper.LogInformation("RemoteAgentmanger.InstallPrinter: Restore printer bi directional settings: {0}", printerInstallationRequest.PrinterDetails.PrinterName);
                    }
                    if (devicePackageInfo.DeviceInfo.IsDefault)
                    {
                        installerInterface.SetDefaultPrinter(printerInstallationRequest.PrinterDetails.PrinterName, out errMessage);
                        LogHelper.LogInformation("RemoteAgentmanger.InstallPrinter: Set default printer: {0}", printerInstallationRequest.PrinterDetails.PrinterName);
                    }
                    LogHelper.LogInformation("RemoteAgentmanger.InstallPrinter: All operation completed successfully: {0}", printerInstallationRequest.PrinterDetails.PrinterName);
                }
                else
                {
                    LogHelper.LogError("RemoteAgentmanger.InstallPrinter: Printer installation failed. {0}, Msg : {1}", printerInstallationRequest.PrinterDetails.PrinterName, errMessage);
                }
            }
            catch (Exception ex)
            {
                // An exception leaves isSuccess as it was. If InstallPackage had already returned
                // true and a later step threw, the method still returns true, while errMessage
                // holds whatever the last step wrote.
                LogHelper.LogException(ex, "Exception occured in RemoteAgentManager.InstallPrinter");
            }
            finally
            {
                // Runs on every exit path, including the early returns for empty ids and failed
                // downloads, so the track sync is attempted after every InstallPrinter call. Its
                // own exceptions are logged and never replace the result.
                try
                {
                    TrackCommunicator trackCommunicator = new TrackCommunicator(ProgramManager.Instance.RuntimeSettings);
                    trackCommunicator.SyncDevice();
                }
                catch (Exception ex)
                {
                    LogHelper.LogException(ex, "Exception occured in RemoteAgentManager.InstallPrinter.FinalyBlock");
                }
            }
            return isSuccess;
        }

        /// <summary>
        /// Removes one queue by exact name and unregisters it from the server. Returns false with a
        /// message if the queue is not installed, if RemoveQueue fails, or if an exception occurs.
        /// The track sync runs only after a successful removal and unregister call.
        /// </summary>
        public bool DeleteQueue(string queueName,out string errMessage)
        {
            bool status = false;
            errMessage = "";
            bool apiFlag = false;
            try
            {
                LogHelper.LogInformation("RemoteAgentManger.DeleteQueue : Initiating delete queue. QueueNames : {0}", queueName);
                // An absent queue returns false without contacting the server or the track
                // service, since apiFlag is still false.
                if (!CheckPrinterExist(queueName))
                {
                    LogHelper.LogError("RemoteAgentManager.DeleteQueue : Queue name not exist." );
                    errMessage = "Queue not present.";
                    return false;
                }
                PrinterManger printerManger = new PrinterManger();
                if (printerManger.RemoveQueue(queueName))
                {
                    // The unregister result is not checked. apiFlag and status are set only after
                    // the call returns, so if it throws the queue stays removed locally, status
                    // stays false, and no track sync follows.
                    apiHelper.UnRegisterRemoteDevices(new List<String>() { queueName });
                    apiFlag = true;
                    status = true;
                }
                else
                {
                    LogHelper.LogInformation("RemoteAgentManager.DeleteQueue : Failed to delete queue. {0}", queueName);
                    errMessage = "Failed to delete queue";
                }
                
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Exception occured in RemoteAgentManager.DeleteQueue");
                errMessage = "An unknown error occured (" + ex.Message + ")";
            }
            finally
            {
                try
                {
                    if (apiFlag)
                    {
                        LogHelper.LogInformation("RemoteAgentManager.DeleteQueue : Initiating track sync device.");
                        TrackCommunicator trackCommunicator = new TrackCommunicator(ProgramManager.Instance.RuntimeSettings);
                        trackCommunicator.SyncDevice();
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogException(ex, "Exception occured in RemoteAgentManager.DeleteQueue.FinalyBlock");
                }
            }
            return status;
        }
        /// <summary>
        /// Reinstalls the named queues from a freshly forced remote configuration. Names are
        /// separated by '~', and each one found in the configuration's AvailableDevices goes
        /// through ProcessIndividualDeviceInstallation whatever its cache version. Successful ones
        /// are registered again. When at least one name matched, the spooler is restarted in the
        /// finally block.
        /// </summary>
        public bool RepairQueues(string queueNames, out string errMessage)
        {
            bool status = false;
            errMessage = "";
            bool apiFlag = false;
            try
            {
                LogHelper.LogInformation("RemoteAgentManger.SyncDevices : Initiating repair queues. QueueNames : {0}", queueNames);

                 // Passing true forces the server to send the full configuration. Without devices
                 // in it, nothing can be matched, so the method returns false.
                 RemoteConfiguration remoteConfigInfo = apiHelper.GetRemoteConfiguration(true);
                if (remoteConfigInfo == null || remoteConfigInfo.AvailableDevices == null)
                {
                    LogHelper.LogError("RemoteAgentManager.RepairQueues : Empty remote configuration received.");
                    errMessage = "Failed to download device configuration or its empty.";
                    return false;
                }
                // Splitting "Q1~~Q2" gives "Q1", "" and "Q2". The empty entry finds no device and
                // is skipped with a log line, just like an unknown name.
                var queuesLst = queueNames.Split('~');
                if (queuesLst.Length == 0)
                {
                    LogHelper.LogError("RemoteAgentManager.RepairQueues : queueNames is Empty.");
                    errMessage = "No queue name specified for re-install.";
                    return false;
                }
                foreach (var item in queuesLst)
                {
                    // Matching is an exact, case-sensitive comparison on DeviceInfo.Name, and only
                    // the first match is used.
                    var existingItem = remoteConfigInfo.AvailableDevices.Where(p => p.DeviceInfo.Name == item)
                        .FirstOrDefault();
                    if (existingItem == null)
                    {
                        LogHelper.LogError("RemoteAgentManager.RepairQueues : Queue name not present in device configuration. So Skipping reinstall process. {0}", item);
                        continue;
                    }
                    if (ProcessIndividualDeviceInstallation(existingItem, remoteConfigInfo.RepositoryServer))
                    {
                        LogHelper.LogInformation("RemoteAgentManager.RepairQueues : Queue re install successfully. {0}", item);
                        List<string> devices = new List<string>();
                        devices.Add(existingItem.DeviceInfo.Name);
                        var remoteRegStatus = apiHelper.RegisterRemoteDevices(devices);
                        LogHelper.LogInformation("RemoteAgentmanger.InstallPrinter: Register remote devices. Status: {0}", remoteRegStatus);
                    }
                    else
                        LogHelper.LogInformation("RemoteAgentManager.RepairQueues : Failed to re install queue. {0}", item);

                    // Set for every name found in the configuration whether its reinstall
                    // succeeded or not. Names skipped as unknown never set it, so a call with only
                    // unknown names does not restart the spooler.
                    apiFlag = true;
                }
                
                // status becomes true once the loop completes, even if every reinstall failed.
                // Per-queue results appear only in the log.
                status = true;
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Exception occured in RemoteAgentManager.RepairQueues");
                errMessage = "An unknown error occured (" + ex.Message + ")";
            }
            finally
            {
                try
                {
                    // The spooler restart runs only when some queue was processed. The thread then
                    // blocks for 60000 ms, so a call that reinstalls anything takes at least a
                    // minute to return.
                    if (apiFlag)
                    {
                        LogHelper.LogInformation("RemoteAgentManager.RepairQueues : Initiating spooler restart.");
                        PrinterManger printerManger = new PrinterManger();
                        printerManger.RestartSpooler();
                        Thread.Sleep(60000);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogException(ex, "Exception occured in RemoteAgentManager.RepairQueues.FinalyBlock");
                }
            }
            return status;
        }
        /// <summary>
        /// Brings the machine's queues in line with the server configuration. It compares versions
        /// and decides whether anything changed, then removes network, local and no-longer-listed
        /// queues according to settings. Next it installs auto-deploy devices that are not already
        /// at the current cache version, saves the new versions, and registers newly installed
        /// queues. isTrackApiToCall collects whether any of these steps changed the device set, and
        /// it decides whether the track sync runs at the end.
        /// </summary>
        public void SyncDevices(bool isForceSync)
        {
            bool isTrackApiToCall = false;
            try
            {
                PrinterManger printerManger = new PrinterManger();
                DeviceCacheConfigHelper deviceCacheConfigHelper = new DeviceCacheConfigHelper();
                List<string> prevCacheDevices = new List<string>();
                List<string> currentCacheDevices = new List<string>();
                List<string> unusedDevices = new List<string>();
                string existingSyncVersion = "";
                // On a first run there is no stored config, so existingSyncVersion stays empty and
                // any sync version from the server counts as a change.
                DeviceCacheConfig config = deviceCacheConfigHelper.GetDeviceCacheConfig();
                if (config != null)
                    existingSyncVersion = config.RQMDeviceSyncVersion;
                LogHelper.LogInformation("RemoteAgentManger.SyncDevices : Initiating sync devices. ForceSync : {0}", isForceSync);
                // isForceSync is passed straight to the server request. A null configuration ends
                // the sync without any local change or track call.
                RemoteConfiguration remoteConfigInfo = apiHelper.GetRemoteConfiguration(isForceSync);
                if (remoteConfigInfo == null)
                {
                    LogHelper.LogError("RemoteAgentManager.SyncDevices : Empty remote configuration received.");
                    return;
                }
                // Built before the version checks. It keeps only devices with AutoDeploy or
                // ShowInClientPage set, and it is what gets stored as the device list and what
                // protects local queues from removal below.
                List<DeviceCacheInfo> deviceCacheInfos = PrepareDeviceList(remoteConfigInfo.AvailableDevices);
                #region removeExpired device path
                // No new cache means no queue is touched. Only the sync version is compared: if
                // the server's differs from the stored one, the new versions are saved with the
                // previously stored device list and the track call is flagged.
                if (!remoteConfigInfo.NewRqCacheAvailable)
                {
                    LogHelper.LogInformation("RemoteAgentManager.SyncDevices :  new device cache not available.");

                    if (remoteConfigInfo.NewRqSyncVersion != existingSyncVersion)
                    {
                        LogHelper.LogInformation("RemoteAgentManager.SyncDevices :  Track sync version changes. Existing :{0}, NewVersion : {1}",
                            existingSyncVersion, remoteConfigInfo.NewRqSyncVersion);
                        isTrackApiToCall = true;
                        deviceCacheConfigHelper.UpdateDeviceData(remoteConfigInfo.NewRqCacheVersion, remoteConfigInfo.NewRqSyncVersion, remoteConfigInfo.ServerSignature, config.Devices);
                    }
                    return;
                }
                // The virtual printer cleanup runs only when the server reports a new cache, and
                // its failures are logged inside without stopping the sync.
                CheckAndRemoveAbacusVirtualPrinter();

                LogHelper.LogInformation("RemoteAgentManager.SyncDevices :  new device cache available. New Version: {0}", remoteConfigInfo.NewRqCacheVersion);
                // A new cache with no devices removes every queue the install history knows about
                // through RemoveAllQueues, then stores the new versions with an empty device list.
                // This path does not set isTrackApiToCall.
                if (remoteConfigInfo.NewRqCacheAvailable && remoteConfigInfo.AvailableDevices.IsEmptyCollection())
                {
                    LogHelper.LogError("RemoteAgentManager.SyncDevices :  Empty device collection. So removing existing queues");
                    RemoveAllQueues();
                    deviceCacheConfigHelper.UpdateDeviceData(remoteConfigInfo.NewRqCacheVersion,
                     remoteConfigInfo.NewRqSyncVersion, remoteConfigInfo.ServerSignature, new List<DeviceCacheInfo>());
                    return;
                }
                #endregion
                // Cleared by any failed individual install. It only selects the final log message
                // and does not stop the loop or the version update.
                bool isAllSuccess = true;
                if (remoteConfigInfo.AvailableDevices.IsEmptyCollection())
                {
                    deviceCacheConfigHelper.UpdateDeviceData(remoteConfigInfo.NewRqCacheVersion,
                       remoteConfigInfo.NewRqSyncVersion, remoteConfigInfo.ServerSignature, deviceCacheInfos);
                    LogHelper.LogInformation("RemoteAgentManager.SyncDevices :  Skiping sync device process as there is no device.");
                    return;
                }
                #region Remove local printers
                // Network and local removal each have their own try, so a failure while listing or
                // removing network connections still lets local removal run.
                try
                {
                    // With KeepNetworkPrinters off, every printer connection is removed both as a
                    // queue and as a network connection. The name is added to unusedDevices
                    // whatever RemoveQueue or RemoveNetworkPrinter return.
                    if (!ProgramManager.Instance.RuntimeSettings.RQMSyncQueuesKeepNetworkPrinters)
                    {
                        //Remove network printers
                        PrintServer print_server = new PrintServer();
                        var printQueues = print_server.GetPrintQueues(new[] { EnumeratedPrintQueueTypes.Connections });

                        foreach (PrintQueue printQueue in printQueues)

                        {
                            LogHelper.LogInformation("RemoteAgentManager.SyncDevices : Removing existing printer as KeepNetworkPrinters set false. {0}", printQueue.FullName);
                            printerManger.RemoveQueue(printQueue.FullName);
                            LogHelper.LogInformation("RemoteAgentManager.SyncDevices : Removing existing printer connection as KeepNetworkPrinters set false. {0}", printQueue.FullName);
                            string msg = "";
                            printerManger.RemoveNetworkPrinter(printQueue.FullName,out msg);
                            unusedDevices.Add(printQueue.FullName);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogException(ex, "Exception occured in RemoteAgentManager.SyncDevices : Failed to remove network printers.");
                }
                try
                {
                    // With KeepLocalPrinters off, local queues are removed unless
                    // IsWindowsDefaultPrinter accepts them or their name appears in the new device
                    // list or the stored one. For example, with stored Floor2 and new Floor3, both
                    // stay while any other local queue is removed.
                    if (!ProgramManager.Instance.RuntimeSettings.RQMSyncQueuesKeepLocalPrinters)
                    {
                        PrintServer print_server = new PrintServer();
                        var printQueues = print_server.GetPrintQueues(new[] { EnumeratedPrintQueueTypes.Local });
                        foreach (PrintQueue item in printQueues)
                        {
                            if (new CommonHelper().IsWindowsDefaultPrinter(item.FullName))
                                continue;
                            if (deviceCacheInfos.Exists(p => p.DeviceName == item.FullName) || config.Devices.Exists(p => p.DeviceName == item.FullName))
                                continue;
                            LogHelper.LogInformation("RemoteAgentManager.SyncDevices : Removing existing printers as KeepLocalPrinters set false. {0}", item.FullName);
                            printerManger.RemoveQueue(item.FullName);
                            unusedDevices.Add(item.FullName);

                        }
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogException(ex, "Exception occured in RemoteAgentManager.SyncDevices : Failed to remove local printers.");
                }
                // Every name removed above is unregistered in one call, and the track sync is
                // flagged.
                if (!unusedDevices.IsEmptyCollection())
                {
                    apiHelper.UnRegisterRemoteDevices(unusedDevices);
                    isTrackApiToCall = true;
                }
                #endregion Remove local printers
                DeviceInstallHistoryHelper deviceInstallationHelper = new DeviceInstallHistoryHelper();
                // Read once and reused both for the removal pass and for the skip check in the
                // install loop. History updates made later in this method are not seen in this
                // list.
                var currentInstalledQueues = deviceInstallationHelper.GetAllItems();

                if (!currentInstalledQueues.IsEmptyCollection())
                {
                    foreach (var item in currentInstalledQueues)
                    {
                        // A history entry is handled here only when the server no longer lists it
                        // and the queue still exists on the machine.
                        if (!remoteConfigInfo.AvailableDevices.Exists(p => p.DeviceInfo.Name == item.PrinterName) && CheckPrinterExist(item.PrinterName))
                        {
                            LogHelper.LogInformation("RemoteAgentManager.SyncDevices : Removing unused queue. Name :{0}", item);
                            // Each user adds two entries (name and FQDN), so more than two means
                            // other users still have access. For example, with [u1, u1fqdn, u2,
                            // u2fqdn] and u2 logged on, mode 2 leaves [u1, u1fqdn], the ACL is
                            // narrowed and the queue stays. With two entries or fewer the queue is
                            // removed.
                            if (item.UserInfo.Length > 2)
                            {
                                string errMessage = "";
                                Tuple<string[], string[]> userDetails = PrepareUserACL(2, item.UserInfo, item.AdminUserInfo,
                                    ProgramManager.Instance.LogedOnUserConfiguration);
                                if (printerManger.ApplyACLRestricted(item.PrinterName, userDetails.Item1,
                                    userDetails.Item2, out errMessage))
                                {
                                    LogHelper.LogInformation("RemoteAgentmanger.InstallPrinter: Apply ACL restricted. {0}", item.PrinterName);
                                    deviceInstallationHelper.AddItem(new DeviceInstallHistory
                                    {
                                        PrinterName = item.PrinterName,
                                        CacheVersion = item.CacheVersion,
                                        UserInfo = userDetails.Item1,
                                        AdminUserInfo = userDetails.Item2,
                                    });
                                }
                                else
                                    LogHelper.LogError("RemoteAgentmanger.ProcessIndividualDeviceInstallation:  Apply ACL failed. {0}, Message :{1}",
                                   item.PrinterName, errMessage);
                            }
                            else
                            {
                                // Only queues that RemoveQueue actually removed are collected for
                                // unregistering. Queues kept for other users stay registered.
                                if (printerManger.RemoveQueue(item.PrinterName))
                                    prevCacheDevices.Add(item.PrinterName);
                            }
                        }
                    }
                    if (!prevCacheDevices.IsEmptyCollection())
                    {
                        apiHelper.UnRegisterRemoteDevices(prevCacheDevices);
                        isTrackApiToCall = true;
                    }
                }
                // Installs only devices with AutoDeploy set. Devices shown on the client page but
                // not auto-deployed are stored in the cache list and are not installed.
                foreach (var item in remoteConfigInfo.AvailableDevices)
                {
                    if (!item.AutoDeploy)
                        continue;
                    #region If already installed
                    LogHelper.LogInformation("RemoteAgentManager.SyncDevices : Installing device. Name :{0}", item.DeviceInfo.Name);
                    // A device missing DeviceInfo or DriverInfo is skipped without clearing
                    // isAllSuccess.
                    if (item.DeviceInfo == null || item.DriverInfo == null)
                    {
                        LogHelper.LogError("RemoteAgentManager.SyncDevices : Skipping printer installation as deviceinfo, driverinfo empty. {0}", item.ToXml());
                        continue;
                    }
                    // Skips a device whose history entry has the same name and exactly the same
                    // DeviceCacheVersion while the queue exists. This is the value
                    // ProcessIndividualDeviceInstallation writes, so a sync-installed queue is
                    // skipped until its server cache version changes.
                    if (currentInstalledQueues.Exists(p => p.PrinterName == item.DeviceInfo.Name && p.CacheVersion == item.DeviceCacheVersion)
                        && CheckPrinterExist(item.DeviceInfo.Name))
                    {
                        LogHelper.LogInformation("RemoteAgentManager.SyncDevices : Skipping printer installation as printer already installed with same cache version. {0}", item.DeviceInfo.Name);

                        DeviceInstallHistory currentItem = currentInstalledQueues.Where(p => p.PrinterName == item.DeviceInfo.Name)
                            .FirstOrDefault();
                        if (currentItem != null)
                        {
                            LogHelper.LogInformation("RemoteAgentManager.SyncDevices : Checking printer ACL as user has the permission. {0}", item.DeviceInfo.Name);
                            // As in InstallPrinter, only the plain user name is checked. Mode 1
                            // adds the name and FQDN, and on success the history entry is
                            // rewritten with the widened list and the device's current cache
                            // version.
                            if (!currentItem.UserInfo.Contains(ProgramManager.Instance.LogedOnUserConfiguration.LogedOnUserName))
                            {
                                LogHelper.LogInformation("RemoteAgentManager.SyncDevices : Applying printer ACL as the user doesnot have permission. {0}", item.DeviceInfo.Name);
                                string errMessage = "";
                                Tuple<string[], string[]> userDetails = PrepareUserACL(1, currentItem.UserInfo, currentItem.AdminUserInfo,
                                    ProgramManager.Instance.LogedOnUserConfiguration);

                                if (printerManger.ApplyACLRestricted(item.DeviceInfo.Name, userDetails.Item1,
                                    userDetails.Item2, out errMessage))
                                {
                                    LogHelper.LogInformation("RemoteAgentmanger.InstallPrinter: Apply ACL restricted. {0}", item.DeviceInfo.Name);
                                    deviceInstallationHelper.AddItem(new DeviceInstallHistory
                                    {
                                        PrinterName = item.DeviceInfo.Name,
                                        CacheVersion = item.DeviceCacheVersion,
                                        UserInfo = userDetails.Item1,
                                        AdminUserInfo = userDetails.Item2,
                                    });
                                }
                                else
                                    LogHelper.LogError("RemoteAgentmanger.ProcessIndividualDeviceInstallation:  Apply ACL failed. {0}, Message :{1}",
                                   item.DeviceInfo.Name, errMessage);
                            }
                        }
                        continue;
                    }
                    #endregion
                    // Successful installs are collected for one registration call. Devices skipped
                    // above as already installed are not registered again.
                    if (!ProcessIndividualDeviceInstallation(item, remoteConfigInfo.RepositoryServer))
                        isAllSuccess = false;
                    else
                        currentCacheDevices.Add(item.DeviceInfo.Name);

                }
                #region Save current configuration
                LogHelper.LogInformation("RemoteAgentManager.SyncDevices :  Updating new cache version in settings file.");
                // The new cache and sync versions and the full device list are saved even when
                // some installs failed. A later sync with no new cache will not retry those failed
                // devices.
                deviceCacheConfigHelper.UpdateDeviceData(remoteConfigInfo.NewRqCacheVersion,
                    remoteConfigInfo.NewRqSyncVersion, remoteConfigInfo.ServerSignature, deviceCacheInfos);
                if (!currentCacheDevices.IsEmptyCollection())
                {
                    isTrackApiToCall = true;
                    apiHelper.RegisterRemoteDevices(currentCacheDevices);
                }
                if (isAllSuccess)
                    LogHelper.LogInformation("RemoteAgentManager.SyncDevices :  All printer installed succesfully.");
                else
                    LogHelper.LogInformation("RemoteAgentManager.SyncDevices :  Printer partially installed.");
                #endregion
                LogHelper.LogInformation("RemoteAgentManger.SyncDevices : Sync devices completed successfully");
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Exception occured in RemoteAgentManager.SyncDevices");
            }
            finally
            {
                try
                {
                    // The track sync runs only when a version change, a removal or a new install
                    // set the flag, and its exceptions are only logged.
                    if (isTrackApiToCall)
                    {
                        TrackCommunicator trackCommunicator = new TrackCommunicator(ProgramManager.Instance.RuntimeSettings);
                        trackCommunicator.SyncDevice();
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogException(ex, "Exception occured in RemoteAgentManager.SyncDevices.FinalyBlock");
                }
            }
        }

        /// <summary>
        /// Returns new user and admin arrays built from copies of the stored ones, leaving the
        /// caller's arrays unchanged. Mode 1 appends the logged-on name and FQDN when they are
        /// absent, so repeated calls add no duplicates. Mode 2 removes the first occurrence of
        /// each. Any other mode returns plain copies, and the admin list is never changed.
        /// </summary>
        private Tuple<string[], string[]> PrepareUserACL(int optype, string[] existingUserInfo, string[] existingAdminUserInfo,
            UserConfiguration loggedOnUserConfiguration)
        {
            var userLst = existingUserInfo.ToList();
            var adminLst = existingAdminUserInfo.ToList();
            if (optype == 1)
            {
                if (!userLst.Contains(loggedOnUserConfiguration.LogedOnUserName))
                    userLst.Add(loggedOnUserConfiguration.LogedOnUserName);
                if (!userLst.Contains(loggedOnUserConfiguration.LogedOnUserFQDN))
                    userLst.Add(loggedOnUserConfiguration.LogedOnUserFQDN);
            }
            else if (optype == 2)
            {
                userLst.Remove(loggedOnUserConfiguration.LogedOnUserName);
                userLst.Remove(loggedOnUserConfiguration.LogedOnUserFQDN);
            }
            string[] newUserLst = userLst.ToArray();
            string[] newAdminLst = adminLst.ToArray();
            return Tuple.Create(newUserLst, newAdminLst);
        }

        /// <summary>
        /// Removes every installed queue whose lowercased name contains "abacus virtual", so the
        /// match ignores case. RemoveQueue results are ignored, and any exception is logged here so
        /// the caller's sync continues.
        /// </summary>
        private void CheckAndRemoveAbacusVirtualPrinter()
        {
            try
            {
                PrinterManger printerManger = new PrinterManger();
                foreach (string printer in PrinterSettings.InstalledPrinters)
                {
                    if (printer.ToLower().Contains("abacus virtual"))
                    {
                        LogHelper.LogInformation("RemoteAgentManager.CheckAndRemoveAbacusVirtualPrinter : Removing abacus virtual printer. name : {0}", printer);
                        printerManger.RemoveQueue(printer);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Exception occured in RemoteAgentManager.CheckAndRemoveAbacusVirtualPrinter");
            }
        }

        /// <summary>
        /// Downloads and applies stored profiles as user preferences. With a name, only that queue
        /// is processed. With a null or empty name, every installed queue is processed except those
        /// IsWindowsDefaultPrinter accepts and those whose name contains a backslash. Profile
        /// references come from the device cache config, and queues without an entry there or
        /// without a profile reference are skipped.
        /// </summary>
        public void SyncProfile(string deviceName)
        {
            try
            {
                LogHelper.LogInformation("RemoteAgentManger.SyncProfile : Initiating Sync profile. DeviceName:{0}", deviceName);

                DeviceCacheConfigHelper deviceCacheConfigHelper = new DeviceCacheConfigHelper();
                CommonHelper helper = new CommonHelper();
                DriverManger manger = new DriverManger();
                PrinterManger printerManger = new PrinterManger();
                if (string.IsNullOrEmpty(deviceName))
                {
                    foreach (string printer in PrinterSettings.InstalledPrinters)
                    {
                        if (new CommonHelper().IsWindowsDefaultPrinter(printer))
                            continue;
                        if (printer.Contains(@"\"))//Network printer
                        {
                            continue;
                        }
                        // Looks the queue up in the device cache config by name. That config
                        // stores the ProfileID and ProfileReference that the download below needs.
                        var printerInfo = deviceCacheConfigHelper.GetDeviceData(printer);
                        if (printerInfo != null)
                        {
                            if (!string.IsNullOrEmpty(printerInfo.ProfileReference))
                            {
                                string profilepath = helper.GetProfileStorePathWithReference(printerInfo.ProfileReference, printer);
                                LogHelper.LogInformation("RemoteAgentManager.SyncProfile : Profile not exists. Downloading file");
                                // The profile file is named from the stored reference and the
                                // printer name, while the server download is keyed by ProfileID.
                                FileDownloadRequest downloadRequest = new FileDownloadRequest()
                                {
                                    ServerInfo = ProgramManager.Instance.AgentServerInfo,
                                    DownloadType = DownloadType.Profile,
                                    ReferenceID = printerInfo.ProfileID.AsString(""),
                                    FilePath = profilepath,
                                };
                                // In the all-printers loop a failed download or apply is logged
                                // and the next printer is processed, whereas the single-device
                                // branch returns after a failed download.
                                if (!manger.DownloadFile(downloadRequest))
                                {
                                    LogHelper.LogError("RemoteAgentManager.SyncProfile : Failed to download profile. {0}", printerInfo.ProfileID);
                                }
                                else
                                {
                                    string errMsg = "";
                                    // Only user preferences are applied here, unlike the full
                                    // ApplyProfile used right after installation.
                                    if (!printerManger.ApplyProfileUserPreferenceOnly(printer, profilepath,out errMsg))
                                        LogHelper.LogError("RemoteAgentManager.SyncProfile : profile update failed. {0}", errMsg);
                                }
                            }
                        }
                        else
                            LogHelper.LogError("RemoteAgentManager.SyncProfile : Skipping profile update as device data not present in file. Printer :{0}", printer);
                    }
                }
                else
                {
                    var printerInfo = deviceCacheConfigHelper.GetDeviceData(deviceName);
                    if (printerInfo != null)
                    {
                        if (!string.IsNullOrEmpty(printerInfo.ProfileReference))
                        {
                            string profilepath = helper.GetProfileStorePathWithReference(printerInfo.ProfileReference, deviceName);
                            LogHelper.LogInformation("RemoteAgentManager.SyncProfile : Profile not exists. Downloading file");
                            FileDownloadRequest downloadRequest = new FileDownloadRequest()
                            {
                                ServerInfo = ProgramManager.Instance.AgentServerInfo,
                                DownloadType = DownloadType.Profile,
                                ReferenceID = printerInfo.ProfileID.AsString(""),
                                FilePath = profilepath,
                            };
                            if (!manger.DownloadFile(downloadRequest))
                            {
                                LogHelper.LogError("RemoteAgentManager.SyncProfile : Failed to download profile. {0}", printerInfo.ProfileID);
                                return;
                            }
                            string errMsg = "";
                            if (!printerManger.ApplyProfileUserPreferenceOnly(deviceName, profilepath, out errMsg))
                                LogHelper.LogError("RemoteAgentManager.SyncProfile : profile update failed. {0}", errMsg);
                        }
                    }
                    else
                        LogHelper.LogError("RemoteAgentManager.SyncProfile : Skipping profile update as device data not present in file. Printer :{0}", deviceName);
                }
                LogHelper.LogInformation("RemoteAgentManger.SyncProfile : Sync profile completed succesfully.");
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Exception occured in RemoteAgentManager.SyncProfile");
            }
          
        }

        /// <summary>
        /// Publishes an existing local queue to the server. It packages and uploads the queue's
        /// driver, then creates and uploads a profile from the queue's current settings. Finally it
        /// adds a remote device in the given zone with port settings read from the local port. Each
        /// step must succeed before the next runs, and the first failure returns false with a fixed
        /// message.
        /// </summary>
        public bool ImportPrinter(string printerName, Guid zoneId, PrintImportType printImportType,
            bool convertLPR, out string errMessage)
        {
            bool blnRes = false;
            errMessage = string.Empty;
            bool isPCL = false;
            Guid driverID;
            Guid driverProfileID;
            Guid deviceId;
            PrinterPortDetails portdata = null;
            try
            {
                if (string.IsNullOrEmpty(printerName))
                {
                    errMessage = "Invalid printer name";
                    LogHelper.LogError("RemoteAgentManager.ImportPrinter : Invalid printer name");
                    return false;
                }
                // Fresh references are generated on every call, so importing the same printer
                // twice uploads a separate driver package and profile each time.
                string driverReferenceString = Guid.NewGuid().AsString("");
                string profileRefString = Guid.NewGuid().AsString("");
                CommonHelper helper = new CommonHelper();
                DriverManger manger = new DriverManger();
                PrinterManger printerManger = new PrinterManger();
                string driverName = "";
                // The PrintServer is disposed when the block ends. GetPrintQueue throws for an
                // unknown name, which lands in the catch and returns the generic error text.
                using (var currentServer = new PrintServer())
                {
                    var prnQueue = currentServer.GetPrintQueue(printerName);
                    driverName = prnQueue.QueueDriver.Name;
                    string port = prnQueue.QueuePort.Name;
                    //Hnadle nul port for ipp
                    if (!port.AsString("").Trim().Contains("nul"))
                    {
                        portdata = printerManger.GetPrinterPortDetails(port);
                        if (portdata == null)
                        {
                            errMessage = "Failed to retrieve printer port details. Please ensure that the port is not configured as IPP or WSD.";
                            LogHelper.LogError("RemoteAgentManager.ImportPrinter : Failed to get printer port details");
                            return false;
                        }
                    }

                }
                // The driver is first looked up as non-x86 and non-V4. If that finds nothing with
                // an inf path, it is looked up again as V4 and isPCL is set, which later selects
                // DriverClass.V4. If both fail, the import stops with "Driver not supported."
                var driverInfo = manger.CheckPrinterDetails(driverName, false, false);
                if (driverInfo == null || string.IsNullOrEmpty(driverInfo.InfPath))
                {
                    driverInfo = manger.CheckPrinterDetails(driverName, false,true);
                    if(driverInfo!=null)
                        isPCL = true;
                }
                if (driverInfo == null || string.IsNullOrEmpty(driverInfo.InfPath))
                {
                    errMessage = "Driver not supported.";
                    return blnRes;
                }
                string driverStorePath = helper.GetDriverStorePath(driverReferenceString);
                // The whole folder containing the driver's inf is packaged into the store path.
                var fileInfo = new FileInfo(driverInfo.InfPath);
                LogHelper.LogInformation("frmDriverInstall.PackageAndUploadDriver : Packaging driver file. file :{0}", driverStorePath);
                blnRes = manger.PackageDriver(fileInfo.Directory.FullName, driverStorePath);
                if (!blnRes)
                {
                    errMessage = "Failed to package driver.";
                    LogHelper.LogError("RemoteAgentManager.ImportPrinter : Failed to package driver. Msg: {0}", errMessage);
                    return blnRes;
                }
                DriverConfiguration data = new DriverConfiguration();
                data.DriverType = DalvoZa.Common.DriverType.PC;
                data.InfFilePath = "";
                data.InfFileName = Path.GetFileName(driverInfo.InfPath);
                data.ModelName = driverName;
                // The architecture is always declared as x64, whatever driver was found.
                data.DriverArchitecture = DriverArchitecture.ARCHITECTURE_X64;
                data.DriverClass = isPCL?DriverClass.V4:DriverClass.V3;
                data.Version = driverInfo.Version;
                data.DriverReference = driverReferenceString;
                // The driver is uploaded with RqmServiceCallingMode.PCR_Console, while the profile
                // upload below uses RemoteAgent_Console.
                blnRes = apiHelper.UploadDriver(driverReferenceString, driverStorePath, data, RqmServiceCallingMode.PCR_Console, out errMessage, out driverID);
                if (!blnRes)
                {
                    // The fixed text replaces any message UploadDriver returned, and it is also
                    // what the next log line records.
                    errMessage = "Failed to upload driver.";
                    LogHelper.LogError("RemoteAgentManager.ImportPrinter : Failed to upload driver. Msg: {0}", errMessage);
                    return blnRes;
                }
                // Any file already at the profile path is deleted first, so CreateProfile writes
                // into an empty path.
                string profilePath = helper.GetProfileStorePath(profileRefString);
                if (File.Exists(profilePath))
                    File.Delete(profilePath);
                LogHelper.LogInformation("frmPrinterProfile.SaveProfile: Creating new profile");
                if (printerManger.CreateProfile(printerName, profilePath, out errMessage))
                {
                    PrinterPropHelper printerPropHelper = new PrinterPropHelper();
                    // Capability data is optional: when LoadPrinterSettings returns null, the
                    // color, paper, duplex and resolution fields stay unset and the upload still
                    // proceeds.
                    PrinterPropInfo printerPropInfo = printerPropHelper.LoadPrinterSettings(printerName);
                    ProfileConfiguration profileData = new ProfileConfiguration();
                    profileData.DriverId = driverID.AsString("");
                    profileData.ProfileFilePath = profilePath;
                    // The profile title is the printer name plus "_Default", for example "Front
                    // Desk_Default".
                    profileData.Title = string.Format("{0}_Default", printerName);
                    profileData.Comments = "";
                    profileData.SessionId = profileRefString;
                    if (printerPropInfo != null)
                    {
                        profileData.ColorInfo = printerPropInfo.SupportColor;
                        profileData.PageInfo = printerPropInfo.AvilablePaperSize;
                        profileData.DuplexInfo = printerPropInfo.SupportDuplex;
                        profileData.ResolutionInfo = printerPropInfo.Resolution;
                    }

                    blnRes = apiHelper.UploadProfile(profileData, RqmServiceCallingMode.RemoteAgent_Console, out driverProfileID);
                    if (!blnRes)
                    {
                        errMessage = "Failed to upload printer profile.";
                        LogHelper.LogError("RemoteAgentManager.ImportPrinter : Failed to upload printer profile");
                        return blnRes;
                    }
                }
                else
                {
                    errMessage = "Failed to create printer profile.";
                    LogHelper.LogError("RemoteAgentManager.ImportPrinter : Failed to create printer profile. msg:{0}", errMessage);
                    return blnRes;
                }
                AddRemoteDeviceRequest addRemoteDeviceRequest = new AddRemoteDeviceRequest();
                addRemoteDeviceRequest.Name = printerName;
                addRemoteDeviceRequest.ZoneId = zoneId;
                // Protocol 1 maps to LPR and 2 to TCP, and any other value leaves PortType at its
                // default. For TCP the port value is the port's Queue, otherwise its PortNumber.
                // SNMPEnabled and DoubleSpool count as true only when equal to 1.
                if (portdata != null)
                {
                    switch (portdata.Protocol)
                    {
                        case 1:
                            addRemoteDeviceRequest.PortType = PortType.LPR;
                            break;
                        case 2:
                            addRemoteDeviceRequest.PortType = PortType.TCP;
                            break;
                    }
                    addRemoteDeviceRequest.IPAddress = portdata.IPAddress;
                    if (addRemoteDeviceRequest.PortType == PortType.TCP)
                        addRemoteDeviceRequest.PortValue = portdata.Queue.AsString("");
                    else
                        addRemoteDeviceRequest.PortValue = portdata.PortNumber.AsString("");
                    addRemoteDeviceRequest.SNMPStatusEnabled = portdata.SNMPEnabled == 1;
                    addRemoteDeviceRequest.SNMPCommunityName = portdata.SNMPCommunity;
                    addRemoteDeviceRequest.SNMPDeviceIndex = portdata.SNMPIndex;
                    addRemoteDeviceRequest.EnableLPRByteCounting = portdata.DoubleSpool == 1;
                    // With convertLPR set, a TCP port is sent as LPR with port value "9100" and
                    // byte counting off. LPR ports from the protocol mapping are not altered.
                    if (convertLPR && addRemoteDeviceRequest.PortType == PortType.TCP)
                    {
                        addRemoteDeviceRequest.PortType = PortType.LPR;
                        addRemoteDeviceRequest.PortValue = "9100";
                        addRemoteDeviceRequest.EnableLPRByteCounting = false;
                    }
                }
                else
                    addRemoteDeviceRequest.PortType = PortType.USB;
                addRemoteDeviceRequest.DeviceCertificateRef = "";
                addRemoteDeviceRequest.DriverId = driverID;
                addRemoteDeviceRequest.DriverProfileId = driverProfileID;
                addRemoteDeviceRequest.OSArchitecture = OSArchitecture.x64;
                // OSTypes is a bitwise OR of the OSType flags. The device is offered for every
                // listed Windows version, together with the x64 architecture set above.
                addRemoteDeviceRequest.OSTypes = (int)OSType.Windows10 | (int)OSType.WindowsServer2008 | (int)OSType.WindowsServer2008R2
                    | (int)OSType.WindowsServer2012 | (int)OSType.Windows81 | (int)OSType.Windows11;
                addRemoteDeviceRequest.PrintImportType = printImportType;
                // The returned deviceId is not used further. A failure overwrites any server
                // message with the fixed text.
                blnRes = apiHelper.AddRemoteDevice(addRemoteDeviceRequest, out deviceId, out errMessage);
                if (!blnRes)
                {
                    errMessage = "Failed to add printer.";
                    LogHelper.LogError("RemoteAgentManager.ImportPrinter : Failed to add printer.");
                    return blnRes;
                }
            }
            catch (Exception ex)
            {
                // Exceptions return false, even when earlier upload steps already reached the
                // server, so a partial import is reported as a failure.
                blnRes = false;
                errMessage = "An unknown error occured (" + ex.Message + ")";
                LogHelper.LogException(ex, "Exception occured in RemoteAgentManager.InstallPrinter");
            }

            return blnRes;
        }

        /// <summary>
        /// Imports from prepared import data instead of an installed queue. For the Printer object
        /// type it packages and uploads the driver, then adds a remote device without a profile.
        /// For any other object type it only packages and uploads the driver. Exceptions make it
        /// return false with errMessage left as the last step set it.
        /// </summary>
        public bool ImportPrinterDriverFromFile(ImportDataDetails importDataDetails, out string errMessage)
        {
            bool blnRes = false;
            errMessage = string.Empty;
            try
            {
                if (importDataDetails == null)
                {
                    errMessage = "Invalid data for upload";
                    LogHelper.LogError("RemoteAgentManager.ImportPrinterDriverFromFile : Invalid data for upload");
                    return false;
                }
                Guid driverID, deviceId;
                string driverReferenceString = Guid.NewGuid().AsString("");
                string profileRefString = Guid.NewGuid().AsString("");
                CommonHelper helper = new CommonHelper();
                DriverManger manger = new DriverManger();
                PrinterManger printerManger = new PrinterManger();
                if (importDataDetails.ObjectType == ImportObjectType.Printer)
                {
                    string driverStorePath = helper.GetDriverStorePath(driverReferenceString);
                    LogHelper.LogInformation("RemoteAgentManager.ImportPrinterDriverFromFile : Packaging driver file. file :{0}", driverStorePath);
                    var homeHelper = new FileZipHelper();
                    // The package is built from DriverInfo and the files under
                    // processTempDirectory, and written to the store path named by the new driver
                    // reference.
                    blnRes = homeHelper.CreateDriverPackage(importDataDetails.DriverInfo, importDataDetails.processTempDirectory, driverStorePath);
                    if (!blnRes)
                    {
                        errMessage = "Failed to package driver.";
                        LogHelper.LogError("RemoteAgentManager.ImportPrinterDriverFromFile : Failed to package driver. Msg: {0}", errMessage);
                        return blnRes;
                    }
                    DriverConfiguration data = new DriverConfiguration();
                    data.DriverType = DalvoZa.Common.DriverType.PC;
                    data.InfFilePath = "";
                    // InfFileName takes DriverInfo.InfPath exactly as supplied, and the
                    // architecture is again fixed to x64.
                    data.InfFileName = importDataDetails.DriverInfo.InfPath;
                    data.ModelName = importDataDetails.DriverInfo.DriverName;
                    data.DriverArchitecture = DriverArchitecture.ARCHITECTURE_X64;
                    // A CDriverVersion of exactly "4" gives V4, and every other value, including
                    // null, gives V3. QDriverVersion becomes the uploaded version.
                    data.DriverClass = importDataDetails.DriverInfo.CDriverVersion == "4" ? DriverClass.V4 : DriverClass.V3;
                    data.Version = importDataDetails.DriverInfo.QDriverVersion;
                    data.DriverReference = driverReferenceString;
                    LogHelper.LogInformation("RemoteAgentManager.ImportPrinterDriverFromFile : Uploading driver data. :{0}", importDataDetails.DriverInfo.DriverName);
                    blnRes = apiHelper.UploadDriver(driverReferenceString, driverStorePath, data,
                        RqmServiceCallingMode.PCR_Console, out errMessage, out driverID);
                    if (!blnRes)
                    {
                        errMessage = "Failed to upload driver.";
                        LogHelper.LogError("RemoteAgentManager.ImportPrinterDriverFromFile : Failed to upload driver. Msg: {0}", errMessage);
                        return blnRes;
                    }
                    LogHelper.LogInformation("RemoteAgentManager.ImportPrinterDriverFromFile : Preparing printer info. :{0}", importDataDetails.PrinterInfo.PrinterName);
                    AddRemoteDeviceRequest addRemoteDeviceRequest = new AddRemoteDeviceRequest();
                    addRemoteDeviceRequest.Name = importDataDetails.PrinterInfo.PrinterName;
                    // ZoneInfo and PrinterInfo are required in this branch, because both are read
                    // without a null check.
                    addRemoteDeviceRequest.ZoneId = importDataDetails.ZoneInfo.ZoneId;
                    if (importDataDetails.PrinterInfo.PortDetails != null)
                    {
                        // Port fields come in as values converted with AsInt or AsString, then
                        // follow the same mapping as ImportPrinter: 1 is LPR, 2 is TCP, TCP takes
                        // the Queue as port value, and flags count only when equal to 1.
                        switch (importDataDetails.PrinterInfo.PortDetails.Protocol.AsInt())
                        {
                            case 1:
                                addRemoteDeviceRequest.PortType = PortType.LPR;
                                break;
                            case 2:
                                addRemoteDeviceRequest.PortType = PortType.TCP;
                                break;
                        }
                        addRemoteDeviceRequest.IPAddress = importDataDetails.PrinterInfo.PortDetails.HostAddress;
                        if (addRemoteDeviceRequest.PortType == PortType.TCP)
                            addRemoteDeviceRequest.PortValue = importDataDetails.PrinterInfo.PortDetails.Queue.AsString("");
                        else
                            addRemoteDeviceRequest.PortValue = importDataDetails.PrinterInfo.PortDetails.PortNumber.AsString("");
                        addRemoteDeviceRequest.SNMPStatusEnabled = importDataDetails.PrinterInfo.PortDetails.SNMPEnabled.AsInt() == 1;
                        addRemoteDeviceRequest.SNMPCommunityName = importDataDetails.PrinterInfo.PortDetails.SNMPCom;
                        addRemoteDeviceRequest.SNMPDeviceIndex = importDataDetails.PrinterInfo.PortDetails.SNMPDevIndex.AsInt();
                        addRemoteDeviceRequest.EnableLPRByteCounting = importDataDetails.PrinterInfo.PortDetails.DoubleSpool.AsInt() == 1;
                        // convertLPR on the import data turns a TCP port into LPR on "9100" with
                        // byte counting off, as in ImportPrinter.
                        if (importDataDetails.convertLPR && addRemoteDeviceRequest.PortType == PortType.TCP)
                        {
                            addRemoteDeviceRequest.PortType = PortType.LPR;
                            addRemoteDeviceRequest.PortValue = "9100";
                            addRemoteDeviceRequest.EnableLPRByteCounting = false;
                        }
                    }
                    else
                        addRemoteDeviceRequest.PortType = PortType.USB;
                    addRemoteDeviceRequest.DeviceCertificateRef = "";
                    addRemoteDeviceRequest.DriverId = driverID;
                    // No profile is created or uploaded on this path, so the device is added with
                    // a null profile id.
                    addRemoteDeviceRequest.DriverProfileId = null;
                    addRemoteDeviceRequest.OSArchitecture = OSArchitecture.x64;
                    addRemoteDeviceRequest.OSTypes = (int)OSType.Windows10 | (int)OSType.WindowsServer2008 | (int)OSType.WindowsServer2008R2
                        | (int)OSType.WindowsServer2012 | (int)OSType.Windows81 | (int)OSType.Windows11;
                    addRemoteDeviceRequest.PrintImportType = importDataDetails.PrintQueueAssignmentType;
                    LogHelper.LogInformation("RemoteAgentManager.ImportPrinterDriverFromFile : Uploading printer info. :{0}", importDataDetails.PrinterInfo.PrinterName);
                    blnRes = apiHelper.AddRemoteDevice(addRemoteDeviceRequest, out deviceId, out errMessage);
                    if (!blnRes)
                    {
                        errMessage = "Failed to add printer.";
                        LogHelper.LogError("RemoteAgentManager.ImportPrinterDriverFromFile : Failed to add printer.");
                        return blnRes;
                    }
                }
                else
                {
                    // Driver-only import: same packaging and upload as the printer branch, but no
                    // remote device is added, so success means only that the driver reached the
                    // server.
                    string driverStorePath = helper.GetDriverStorePath(driverReferenceString);
                    LogHelper.LogInformation("RemoteAgentManager.ImportPrinterDriverFromFile : Packaging driver file. file :{0}", driverStorePath);
                    var homeHelper = new FileZipHelper();
                    blnRes = homeHelper.CreateDriverPackage(importDataDetails.DriverInfo, importDataDetails.processTempDirectory, driverStorePath);
                    if (!blnRes)
                    {
                        errMessage = "Failed to package driver.";
                        LogHelper.LogError("RemoteAgentManager.ImportPrinterDriverFromFile : Failed to package driver. Msg: {0}", errMessage);
                        return blnRes;
                    }
                    DriverConfiguration data = new DriverConfiguration();
                    data.DriverType = DalvoZa.Common.DriverType.PC;
                    data.InfFilePath = "";
                    data.InfFileName = importDataDetails.DriverInfo.InfPath;
                    data.ModelName = importDataDetails.DriverInfo.DriverName;
                    data.DriverArchitecture = DriverArchitecture.ARCHITECTURE_X64;
                    data.DriverClass = importDataDetails.DriverInfo.CDriverVersion == "4" ? DriverClass.V4 : DriverClass.V3;
                    data.Version = importDataDetails.DriverInfo.QDriverVersion;
                    data.DriverReference = driverReferenceString;
                    LogHelper.LogInformation("RemoteAgentManager.ImportPrinterDriverFromFile : Uploading driver data. :{0}", importDataDetails.DriverInfo.DriverName);
                    blnRes = apiHelper.UploadDriver(driverReferenceString, driverStorePath, data,
                        RqmServiceCallingMode.PCR_Console, out errMessage, out driverID);
                    if (!blnRes)
                    {
                        errMessage = "Failed to upload driver.";
                        LogHelper.LogError("RemoteAgentManager.ImportPrinterDriverFromFile : Failed to upload driver. Msg: {0}", errMessage);
                        return blnRes;
                    }
                }
            }
            catch (Exception ex)
            {
                blnRes = false;
                LogHelper.LogException(ex, "Exception occured in RemoteAgentManager.ImportPrinterDriverFromFile");
            }

            return blnRes;
        }
        /// <summary>
        /// Installs one device from a remote configuration for SyncDevices and RepairQueues. It
        /// follows InstallPrinter's driver reuse, download and request steps, but has no
        /// already-installed check, no cache config update, no registration and no track sync,
        /// which are left to the callers. errMessage is local, so failure reasons reach only the
        /// log.
        /// </summary>
        private bool ProcessIndividualDeviceInstallation(Remote.Data.AvailableDevice deviceInfo,
            RepositoryServerInfo repositoryServer)
        {
            bool isSuccess = false;
            string tempDriverFolder = string.Empty;
            string profilepath = string.Empty;
            string errMessage = "";
            bool isDriverPresent = false;
            string infPath = "";
            try
            {
                CommonHelper helper = new CommonHelper();
                DriverManger manger = new DriverManger();
                DeviceInstallHistoryHelper deviceInstallationHelper = new DeviceInstallHistoryHelper();
                // driverFile and the version comparison below behave as in InstallPrinter. A
                // present driver is reused only on an exact version match, with empty versions
                // treated as 0.0.0.0.
                string driverFile = helper.GetDriverStorePath(deviceInfo.DriverInfo.DriverReference);
                Version presentDriverVersion = new Version("0.0.0.0");
                Version expectedDriverVersion = new Version("0.0.0.0");
                if (!string.IsNullOrEmpty(deviceInfo.DriverInfo.DriverVersion))
                    expectedDriverVersion = new Version(deviceInfo.DriverInfo.DriverVersion);
                var presentDriverInfo = manger.CheckPrinterDetails(deviceInfo.DriverInfo.ModelName,
                    deviceInfo.DriverInfo.DriverArchitecture == DriverArchitecture.ARCHITECTURE_X86
                    , deviceInfo.DriverInfo.DriverClass == DriverClass.V4);
                if(presentDriverInfo!=null && !string.IsNullOrEmpty(presentDriverInfo.InfPath))
                {
                    if(!string.IsNullOrEmpty(presentDriverInfo.Version))
                        presentDriverVersion = new Version(presentDriverInfo.Version);
                    if(expectedDriverVersion.CompareTo(presentDriverVersion)==0)
                    {
                        LogHelper.LogInformation("frmDriverInstall.VerifyDriverInstallation : Driver already installed so skipping download . DriverName :{0}, version :{1}",
                            deviceInfo.DriverInfo.ModelName,deviceInfo.DriverInfo.DriverVersion);
                        isDriverPresent = true;
                        infPath = presentDriverInfo.InfPath;
                    }
                }
                if (!isDriverPresent)
                {

                    LogHelper.LogInformation("RemoteAgentManager.ProcessIndividualDeviceInstallation : Driver not exists. Downloading file");
                    // The repository URL comes from the configuration passed in rather than from a
                    // package, and the checksum from the device's driver info.
                    FileDownloadRequest downloadRequest = new FileDownloadRequest()
                    {
                        ServerInfo = ProgramManager.Instance.AgentServerInfo,
                        DownloadType = DownloadType.Driver,
                        ReferenceID = deviceInfo.DriverInfo.DriverReference.AsString(),
                        FilePath = driverFile,
                        FileDownloadUrl = repositoryServer.Path,
                        FileCheckSum = deviceInfo.DriverInfo.DriverCheckSum,
                    };
                    if (!manger.DownloadFile(downloadRequest))
                    {
                        LogHelper.LogError("RemoteAgentManager.ProcessIndividualDeviceInstallation : Failed to download driver. {0}", deviceInfo.DriverInfo.DriverId);
                        return false;
                    }

                    // Emptying the temp store before unpacking shares the same folder with
                    // InstallPrinter, so the two calls must not overlap.
                    tempDriverFolder = helper.GetDriverTempStorePath();
                    if (!manger.ClearDriverTempStore(tempDriverFolder))
                    {
                        LogHelper.LogError("RemoteAgentManager.ProcessIndividualDeviceInstallation : Failed to clear temp store folder. {0}", deviceInfo.DriverInfo.DriverId);
                        return false;
                    }
                    if (!manger.UnPackageDriver(driverFile, tempDriverFolder))
                    {
                        LogHelper.LogError("RemoteAgentManager.ProcessIndividualDeviceInstallation : Failed to unpackage driver. {0}", deviceInfo.DriverInfo.DriverId);
                        return false;
                    }
                    infPath = Path.Combine(tempDriverFolder, deviceInfo.DriverInfo.InfFileName);
                }
                // When present, the profile is always downloaded, and a failed download returns
                // false before anything is installed.
                if (deviceInfo.ProfileInfo != null)
                {
                    profilepath = helper.GetProfileStorePathWithReference(deviceInfo.ProfileInfo.ProfileReference, deviceInfo.DeviceInfo.Name);
                    FileDownloadRequest downloadRequest = new FileDownloadRequest()
                    {
                        ServerInfo = ProgramManager.Instance.AgentServerInfo,
                        DownloadType = DownloadType.Profile,
                        ReferenceID = deviceInfo.ProfileInfo.DriverProfileId.AsString(),
                        FilePath = profilepath,
                    };
                    LogHelper.LogInformation("RemoteAgentManager.ProcessIndividualDeviceInstallation : Profile not exists. Downloading file");
                    if (!manger.DownloadFile(downloadRequest))
                    {
                        LogHelper.LogError("RemoteAgentManager.InstallPrinter : Failed to download profile. {0}", deviceInfo.ProfileInfo.DriverProfileId);
                        return false;
                    }
                }
                // The certificate is downloaded only for IPP ports with a reference. The message
                // set on failure is never returned to the caller.
                if (deviceInfo.DeviceInfo.PortType == PortType.IPP && 
                    !string.IsNullOrEmpty(deviceInfo.DeviceInfo.DeviceCertificateRef))
                {
                    string deviceCertPath = helper.GetDeviceCertStorePath(deviceInfo.DeviceInfo.DeviceCertificateRef);
                    LogHelper.LogInformation("RemoteAgentManager.InstallPrinter : Device certificate not exists. Downloading file");
                    FileDownloadRequest downloadRequest = new FileDownloadRequest()
                    {
                        ServerInfo = ProgramManager.Instance.AgentServerInfo,
                        DownloadType = DownloadType.DeviceCertificate,
                        ReferenceID = deviceInfo.DeviceInfo.DeviceCertificateRef,
                        FilePath = deviceCertPath,
                    };
                    if (!manger.DownloadFile(downloadRequest))
                    {
                        errMessage = "Failed to download device certificate";
                        LogHelper.LogError("RemoteAgentManager.InstallPrinter : Failed to download device certificate. {0}", deviceInfo.DeviceInfo.DeviceCertificateRef);
                        return false;
                    }
                }

                PrinterInstallationRequest printerInstallationRequest = new PrinterInstallationRequest();
                printerInstallationRequest.RequestId = Guid.NewGuid();
                printerInstallationRequest.PrinterDetails = new PrinterConfiguration();
                printerInstallationRequest.PrinterDetails.Type = PrinterTypeEnum.LocalPrinter;
                printerInstallationRequest.PrinterDetails.PrinterName = deviceInfo.DeviceInfo.Name;
                printerInstallationRequest.PrinterDetails.IsDefaultPrinter = deviceInfo.DeviceInfo.IsDefault.AsBool();
                printerInstallationRequest.PrinterDetails.DriverArchitecture = deviceInfo.DriverInfo.DriverArchitecture;
                printerInstallationRequest.PrinterDetails.DriverClassType = deviceInfo.DriverInfo.DriverClass;
                printerInstallationRequest.PrinterDetails.DriverName = deviceInfo.DriverInfo.ModelName;
                printerInstallationRequest.PrinterDetails.InfPath = infPath;
                printerInstallationRequest.PrinterDetails.PortConfiguration = new PrinterPortConfiguration();
                printerInstallationRequest.PrinterDetails.PortConfiguration.PortType = deviceInfo.DeviceInfo.PortType;
                printerInstallationRequest.PrinterDetails.PortConfiguration.PrinterIPAddress = deviceInfo.DeviceInfo.IPAddress;
                printerInstallationRequest.PrinterDetails.PortConfiguration.PortDetails = deviceInfo.DeviceInfo.PortValue;
                printerInstallationRequest.PrinterDetails.PortConfiguration.EnableLPRByteCounting = deviceInfo.DeviceInfo.EnableLPRByteCounting;
                printerInstallationRequest.PrinterDetails.PortConfiguration.SNMPStatusEnabled = deviceInfo.DeviceInfo.SNMPStatusEnabled;
                printerInstallationRequest.PrinterDetails.PortConfiguration.SNMPCommunityName = deviceInfo.DeviceInfo.SNMPCommunityName;
                printerInstallationRequest.PrinterDetails.PortConfiguration.SNMPDeviceIndex = deviceInfo.DeviceInfo.SNMPDeviceIndex;
                printerInstallationRequest.PrinterDetails.PortConfiguration.DeviceCertificateRef = deviceInfo.DeviceInfo.DeviceCertificateRef;
                printerInstallationRequest.PrinterDetails.PortConfiguration.CustomPortName = deviceInfo.DeviceInfo.CustomPortName;


                printerInstallationRequest.DriverDetails = new DriverConfiguration();
                printerInstallationRequest.DriverDetails.DriverType = DriverType.PC;
                printerInstallationRequest.DriverDetails.InfFilePath = infPath;
                printerInstallationRequest.DriverDetails.InfFileName = deviceInfo.DriverInfo.InfFileName;
                printerInstallationRequest.DriverDetails.ModelName = deviceInfo.DriverInfo.ModelName;
                printerInstallationRequest.DriverDetails.DriverArchitecture = deviceInfo.DriverInfo.DriverArchitecture;
                printerInstallationRequest.DriverDetails.DriverClass = deviceInfo.DriverInfo.DriverClass;
                printerInstallationRequest.DriverDetails.Version = deviceInfo.DriverInfo.DriverVersion;
                printerInstallationRequest.DriverDetails.DriverReference = deviceInfo.DriverInfo.DriverReference;
                printerInstallationRequest.DriverDetails.DriverAlreadyInstalled = isDriverPresent;
                printerInstallationRequest.UserConfiguration = ProgramManager.Instance.LogedOnUserConfiguration;

                PrinterManger installerInterface = new PrinterManger();
                isSuccess = installerInterface.InstallPackage(printerInstallationRequest, out errMessage);
                if (isSuccess)
                {
                    LogHelper.LogInformation("RemoteAgentmanger.ProcessIndividualDeviceInstallation: Printer installed successfully. {0}", printerInstallationRequest.PrinterDetails.PrinterName);

                    // The history stores the device's DeviceCacheVersion, which is exactly what
                    // SyncDevices compares to skip this queue on the next sync. Like
                    // InstallPrinter, it is written before the profile and ACL steps.
                    deviceInstallationHelper.AddItem(new DeviceInstallHistory
                    {
                        PrinterName = deviceInfo.DeviceInfo.Name,
                        CacheVersion = deviceInfo.DeviceCacheVersion,
                        UserInfo = new string[] { ProgramManager.Instance.LogedOnUserConfiguration.LogedOnUserName,
                            ProgramManager.Instance.LogedOnUserConfiguration.LogedOnUserFQDN },
                        AdminUserInfo = new string[] { },
                    });
                    // A profile failure returns false while the queue and its history entry
                    // remain. In SyncDevices that clears isAllSuccess and leaves the device out of
                    // registration.
                    if (deviceInfo.ProfileInfo != null && System.IO.File.Exists(profilepath))
                    {
                        if (installerInterface.ApplyProfile(printerInstallationRequest.PrinterDetails.PrinterName, profilepath,out errMessage))
                            LogHelper.LogInformation("RemoteAgentmanger.ProcessIndividualDeviceInstallation: Profile update successfully. {0}", printerInstallationRequest.PrinterDetails.PrinterName);
                        else
                        {
                            LogHelper.LogError("RemoteAgentmanger.ProcessIndividualDeviceInstallation: Profile update failed. {0}, Message :{1}",
                                printerInstallationRequest.PrinterDetails.PrinterName, errMessage);
                            return false;
                        }
                    }
                    // Restricts the queue to the logged-on user's name and FQDN with no admins. On
                    // failure the queue stays installed but false is returned.
                    if (installerInterface.ApplyACLRestricted(printerInstallationRequest.PrinterDetails.PrinterName, new string[] { ProgramManager.Instance.LogedOnUserConfiguration.LogedOnUserName,ProgramManager.Instance.LogedOnUserConfiguration.LogedOnUserFQDN },
                        new string[] { }, out errMessage))
                        LogHelper.LogInformation("RemoteAgentmanger.InstallPrinter: Apply ACL restricted. {0}", printerInstallationRequest.PrinterDetails.PrinterName);
                    else
                    {
                        LogHelper.LogError("RemoteAgentmanger.ProcessIndividualDeviceInstallation:  Apply ACL failed. {0}, Message :{1}",
                            printerInstallationRequest.PrinterDetails.PrinterName, errMessage);
                        return false;
                    }
                    // Bidirectional settings are restored for every port type here, including USB
                    // and IPP, which InstallPrinter skips.
                    installerInterface.RestorePrinterBiDirectional(printerInstallationRequest.PrinterDetails.PrinterName, out errMessage);
                    LogHelper.LogInformation("RemoteAgentmanger.InstallPrinter: Restore printer bi directional settings: {0}", printerInstallationRequest.PrinterDetails.PrinterName);
                    if (deviceInfo.DeviceInfo.IsDefault)
                    {
                        installerInterface.SetDefaultPrinter(printerInstallationRequest.PrinterDetails.PrinterName, out errMessage);
                        LogHelper.LogInformation("RemoteAgentmanger.InstallPrinter: Set default printer: {0}", printerInstallationRequest.PrinterDetails.PrinterName);
                    }
                    LogHelper.LogInformation("RemoteAgentmanger.ProcessIndividualDeviceInstallation: Printer install operation completed successfully: {0}", printerInstallationRequest.PrinterDetails.PrinterName);
                }
                else
                {
                    LogHelper.LogError("RemoteAgentManager.ProcessIndividualDeviceInstallation : Printer installation failed. Msg: {0}", errMessage);
                }
            }
            catch (Exception ex)
            {
                // As in InstallPrinter, an exception after a successful InstallPackage leaves
                // isSuccess true.
                LogHelper.LogException(ex, "Exception occured in RemoteAgentManager.ProcessIndividualDeviceInstallation");
            }
            return isSuccess;
        }

        /// <summary>
        /// Grants the newly logged-on user access to every local queue listed in the install
        /// history. Queues accepted by IsWindowsDefaultPrinter, names containing a backslash and
        /// queues without a history entry are skipped. For the rest, if the user name is missing
        /// from the stored users, mode 1 of PrepareUserACL adds the name and FQDN and the ACL is
        /// reapplied.
        /// </summary>
        public void VerifyPrinterACLOnUserLogin()
        {
            try
            {
                DeviceInstallHistoryHelper deviceInstallationHelper = new DeviceInstallHistoryHelper();
                PrinterManger printerManger = new PrinterManger();
                LogHelper.LogInformation("RemoteAgentManger.VerifyPrinterACLOnUserLogin : Verify printer ACL on user login : {0}",
                    ProgramManager.Instance.LogedOnUserConfiguration.LogedOnUserName);
                foreach (string printer in PrinterSettings.InstalledPrinters)
                {
                    if (new CommonHelper().IsWindowsDefaultPrinter(printer))
                        continue;
                    if (printer.Contains(@"\"))//Network printer
                    {
                        continue;
                    }
                    var item = deviceInstallationHelper.GetItem(printer);
                    if (item != null)
                    {
                        if (!item.UserInfo.Contains(ProgramManager.Instance.LogedOnUserConfiguration.LogedOnUserName))
                        {
                            string errMessage = "";
                            Tuple<string[], string[]> userDetails = PrepareUserACL(1, item.UserInfo, item.AdminUserInfo,
                                ProgramManager.Instance.LogedOnUserConfiguration);
                            // The history entry is not rewritten here, so the stored users stay
                            // unchanged. The same check finds the user missing on the next call
                            // and applies the ACL again.
                            if (printerManger.ApplyACLRestricted(printer, userDetails.Item1,
                                userDetails.Item2, out errMessage))
                                LogHelper.LogInformation("RemoteAgentmanger.VerifyPrinterACLOnUserLogin: Apply ACL restricted. {0}", item.PrinterName);
                            else
                            {
                                LogHelper.LogError("RemoteAgentmanger.VerifyPrinterACLOnUserLogin:  Apply ACL failed. {0}, Message :{1}",
                                    item.PrinterName, errMessage);
                            }

                        }
                    }
                    else
                        LogHelper.LogInformation("RemoteAgentManager.VerifyPrinterACLOnUserLogin : Skipping Printer ACL apply as device data not present in file.:{0}"
                            ,printer);
                }
                 LogHelper.LogInformation("RemoteAgentManger.VerifyPrinterACLOnUserLogin : Verify printer ACL on user login completed successfylly");
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Exception occured in RemoteAgentManager.VerifyPrinterACLOnUserLogin");
            }

        }

        /// <summary>
        /// Checks for an exact, case-sensitive match in PrinterSettings.InstalledPrinters. An
        /// exception while listing is logged and counts as not installed.
        /// </summary>
        private bool CheckPrinterExist(string printerName)
        {
            bool status = false;
            try
            {
                foreach (string printer in PrinterSettings.InstalledPrinters)
                {
                    if (printer.Equals(printerName))
                    {
                        status = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Exception occured in RemoteAgentManager.CheckPrinterExist");
            }
            return status;
        }
        /// <summary>
        /// Turns server devices into cache entries. Devices with neither AutoDeploy nor
        /// ShowInClientPage are left out. Profile fields are filled only when the device has
        /// ProfileInfo. An exception partway through returns the entries built so far, and a null
        /// list returns an empty one.
        /// </summary>
        private List<DeviceCacheInfo> PrepareDeviceList(List<Remote.Data.AvailableDevice> availableDevices)
        {
            List<DeviceCacheInfo> deviceCacheInfos = new List<DeviceCacheInfo>();
            try
            {
                
                foreach (var item in availableDevices)
                {
                    if (!item.AutoDeploy && !item.ShowInClientPage)
                    {
                        LogHelper.LogInformation("RemoteAgentManger.PrepareDeviceList: Ignoring device as AutoDeploy and ShowInClientPage both disabled");
                        continue;
                    }
                    DeviceCacheInfo deviceCacheInfo = new DeviceCacheInfo();
                    deviceCacheInfo.DeviceName = item.DeviceInfo.Name;
                    deviceCacheInfo.DriverID = item.DriverInfo.DriverId.AsString("");
                    deviceCacheInfo.DriverName = item.DriverInfo.ModelName;
                    deviceCacheInfo.DriverReference = item.DriverInfo.DriverReference;
                    if (item.ProfileInfo != null)
                    {
                        deviceCacheInfo.ProfileID = item.ProfileInfo.DriverProfileId.AsString("");
                        deviceCacheInfo.ProfileReference = item.ProfileInfo.ProfileReference;
                    }
                    deviceCacheInfo.DeviceCacheVersion = item.DeviceCacheVersion;
                    deviceCacheInfo.AutoDeploy = item.AutoDeploy;
                    deviceCacheInfos.Add(deviceCacheInfo);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Exception occured in RemoteAgentManager.PrepareDeviceList");
            }
            return deviceCacheInfos;
        }
        /// <summary>
        /// Builds a one-entry list for a single package with device, driver and optional profile
        /// fields. Unlike the list overload, it sets neither DeviceCacheVersion nor AutoDeploy, and
        /// it returns an empty list if any field access throws.
        /// </summary>
        private List<DeviceCacheInfo> PrepareDeviceList(DevicePackageInfo packageInfo)
        {
            List<DeviceCacheInfo> deviceCacheInfos = new List<DeviceCacheInfo>();
            try
            {
                DeviceCacheInfo deviceCacheInfo = new DeviceCacheInfo();
                deviceCacheInfo.DeviceName = packageInfo.DeviceInfo.Name;
                deviceCacheInfo.DriverID = packageInfo.DriverInfo.DriverId.AsString("");
                deviceCacheInfo.DriverName = packageInfo.DriverInfo.ModelName;
                deviceCacheInfo.DriverReference = packageInfo.DriverInfo.DriverReference;
                if (packageInfo.ProfileInfo != null)
                {
                    deviceCacheInfo.ProfileID = packageInfo.ProfileInfo.DriverProfileId.AsString("");
                    deviceCacheInfo.ProfileReference = packageInfo.ProfileInfo.ProfileReference;
                }
                deviceCacheInfos.Add(deviceCacheInfo);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Exception occured in RemoteAgentManager.PrepareDeviceList");
            }
            return deviceCacheInfos;
        }
        /// <summary>
        /// Removes, for every installed queue found in the install history, the current user's
        /// access or the queue itself. Queues with more than two user entries only lose the
        /// logged-on user's name and FQDN, and their history is rewritten. The others are removed,
        /// and those removed are unregistered in one call. Queues without history, and those
        /// accepted by IsWindowsDefaultPrinter, are left alone.
        /// </summary>
        private void RemoveAllQueues()
        {
            try
            {
                PrinterManger printerManger = new PrinterManger();
                DeviceInstallHistoryHelper deviceInstallationHelper = new DeviceInstallHistoryHelper();
                List<string> unusedDevices = new List<string>();
                var currentInstalledQueues = deviceInstallationHelper.GetAllItems();
                foreach (string printer in PrinterSettings.InstalledPrinters)
                {
                    if (new CommonHelper().IsWindowsDefaultPrinter(printer))
                        continue;
                    if (currentInstalledQueues.Exists(p=>p.PrinterName==printer))
                    {
                        LogHelper.LogInformation("RemoteAgentManager.SyncDevices : Removing existing printers as KeepExisting set false.");
                        // Only the first history entry with this name is used. For it, more than
                        // two entries means other users remain, as in SyncDevices.
                        var itemInfo = currentInstalledQueues.Where(p => p.PrinterName == printer)
                            .FirstOrDefault();
                        if (itemInfo.UserInfo.Length > 2)
                        {
                            string errMessage = "";
                            Tuple<string[], string[]> userDetails = PrepareUserACL(2, itemInfo.UserInfo, itemInfo.AdminUserInfo,
                                ProgramManager.Instance.LogedOnUserConfiguration);
                            if (printerManger.ApplyACLRestricted(itemInfo.PrinterName, userDetails.Item1,
                                userDetails.Item2, out errMessage))
                            {
                                LogHelper.LogInformation("RemoteAgentmanger.InstallPrinter: Apply ACL restricted. {0}", itemInfo.PrinterName);
                                deviceInstallationHelper.AddItem(new DeviceInstallHistory
                                {
                                    PrinterName = itemInfo.PrinterName,
                                    CacheVersion = itemInfo.CacheVersion,
                                    UserInfo = userDetails.Item1,
                                    AdminUserInfo = userDetails.Item2,
                                });
                            }
                            else
                                LogHelper.LogError("RemoteAgentmanger.ProcessIndividualDeviceInstallation:  Apply ACL failed. {0}, Message :{1}",
                                   itemInfo.PrinterName, errMessage);
                        }
                        else
                        {
                            if (printerManger.RemoveQueue(printer))
                                unusedDevices.Add(printer);
                        }
                    }
                }
                // Only queues that RemoveQueue actually removed are unregistered. Queues narrowed
                // by ACL keep their server registration.
                if (!unusedDevices.IsEmptyCollection())
                    apiHelper.UnRegisterRemoteDevices(unusedDevices);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Exception occured in RemoteAgentManager.RemoveAllQueues");
            }
           
        }

    }


}
