using Abacus.Remote.Data;
using Abacus.RemoteAgent.Helper;
using Abacus.RemoteAgent.HttpRequestHandler;
using DalvoZa.Common;
using DalvoZa.LogManagement;
using System;

namespace Abacus.RemoteAgent
{
    /// <summary>
    /// The driver jobs that need the remote console's rights (check, download, clear, package),
    /// relayed through the popup service as PrinterManger relays the printer jobs; unpacking runs
    /// here.
    /// </summary>
    public class DriverManger
    {
        AgentServiceCommunicator agentCommunicator = null;
        NamePipeHelper namePipeHelper = null;
        int _timeoutInSec = 180;
        int _maxtimeoutInSec = 420;

        public DriverManger()
        {
            agentCommunicator = new AgentServiceCommunicator(ProgramManager.Instance.RuntimeSettings);
            namePipeHelper = new NamePipeHelper();
        }

        /// <summary>
        /// The installed driver's INF, version and print processor; null when it is not installed.
        /// </summary>
        public DriverInfDetails CheckPrinterDetails(string driverName, bool isX86, bool isV4)
        {
            PipeResult result = Relay(UpdateServiceType.CheckDriverInstallStatus, string.Format("{0}|{1}|{2}", driverName, isX86, isV4), _timeoutInSec);
            try
            {
                if (result != null && result.Status && !string.IsNullOrEmpty(result.ResponseData))
                    return ExtensionClass.Decript(result.ResponseData).FromXMLToObject<DriverInfDetails>();
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Error in DriverManger.CheckPrinterDetails()");
            }
            return null;
        }

        public bool DownloadFile(FileDownloadRequest downloadRequest)
        {
            return Succeeded(Relay(UpdateServiceType.DownloadFile, downloadRequest.ToXml(), _maxtimeoutInSec), "DownloadFile");
        }

        public bool ClearDriverTempStore(string folderPath)
        {
            return Succeeded(Relay(UpdateServiceType.ClearDirectory, folderPath, _timeoutInSec), "ClearDriverTempStore");
        }

        public bool PackageDriver(string sourceFolder, string destFile)
        {
            return Succeeded(Relay(UpdateServiceType.PackageDriver, string.Format("{0}|{1}", sourceFolder, destFile), _maxtimeoutInSec), "PackageDriver");
        }

        /// <summary>
        /// Unzips a downloaded driver package into destFolder (a path ending with a separator).
        /// </summary>
        public bool UnPackageDriver(string packageFile, string destFolder)
        {
            try
            {
                new CommonHelper().UnZippDriverFile(packageFile, destFolder);
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Error in DriverManger.UnPackageDriver()");
                return false;
            }
        }

        private PipeResult Relay(UpdateServiceType serviceType, string data, int timeoutInSec)
        {
            if (agentCommunicator.NotifyAgent(serviceType, data))
                return namePipeHelper.StartPipeServer(timeoutInSec);
            LogHelper.LogError("DriverManger.{0}: Falied to communicate with service.", serviceType);
            return null;
        }

        private static bool Succeeded(PipeResult result, string job)
        {
            if (result != null && !result.Status)
                LogHelper.LogError("DriverManger.{0}: {1}", job, result.ErrorMessage);
            return result != null && result.Status;
        }
    }
}
