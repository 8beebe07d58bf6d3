/*
 * Carries out one agent request per call and always reports back. ProcessRequest picks a branch by
 * the action name and has the driver, printer, package or common library do the work, collecting a
 * status, an optional XML payload and an error text. Whatever happens, the finally block wraps
 * these in a PipeResult, and SendResponseToPipe writes it as XML to a local named pipe, retrying
 * when no reader connects in time. Callers reach the shared instance through Instance, and each
 * branch creates a fresh library object and stores it in the matching field.
 */
using Abacus.Remote.Data;
using Abacus.Remote.Console.WebAPI;
using Abacus.RemoteAgent.Lib;
using Abacus.RemoteAgent.Lib.Common;
using DalvoZa.Common;
using DalvoZa.LogManagement;
using System;
using System.Resources;
using System.Linq;
using System.Security.Cryptography;
using System.IO.Pipes;
using System.IO;
using System.Threading;


namespace Abacus.Remote.Console
{
    public class ProgramManager
    {
        /// <summary>
        /// Created once in the static initializer and shared by every caller through Instance.
        /// </summary>
        private static ProgramManager _Instance = new ProgramManager();
        private DriverLib driverLib = null;
        private PrinterLib printerLib = null;
        private PackageLib packageLib = null;
        private CommonLib commonLib = null;

        /// <summary>
        /// This is the connect timeout for each attempt in SendResponseToPipe, converted to
        /// milliseconds there (5 × 1000 = 5000 ms).
        /// </summary>
        int _timeoutSeconds = 5; // 5 seconds

        public static ProgramManager Instance
        {
            get
            {
                return _Instance;
            }
        }

        public ProgramManager()
        {
        }

        /// <summary>
        /// Method to process requests coming in from client applications
        /// </summary>
        /// <param name="param1">The action to be handled by the agent</param>
        /// <param name="param2">The data for the action</param>
        public void ProcessRequest(string param1, string param2)
        {
            // These defaults are sent for an action name that no branch matches: status false, an
            // empty payload and an empty error text.
            bool status = false;
            string optionalDetails = string.Empty;
            string errorInformation = string.Empty;

            try
            {
                // Action names are compared exactly, so any difference in case or spacing falls
                // through every branch.
                if (param1 == "InstallDriver")
                {
                    LogHelper.LogInformation("ProgramManager.ProcessRequest : Processing request install driver. {0}, {1}", param1, param2);
                    driverLib = new DriverLib();
                    // Here the data is XML describing a DriverConfiguration. The library reports
                    // its own error text through errorInformation.
                    var driverConfig = param2.FromXMLToObject<DriverConfiguration>();
                    status = driverLib.InstallDriver(driverConfig, out errorInformation);
                }
                else if (param1 == "CheckDriverInstallStatus")
                {
                    driverLib = new DriverLib();
                    LogHelper.LogInformation("ProgramManager.ProcessRequest : Processing request check driver install status. {0}, {1}", param1, param2);
                    // The data is '|'-separated and the first three fields are read. Fewer than
                    // three fields throw on indexing, and the catch below turns that into "Unknown
                    // error occured.".
                    var driverInputs = param2.Split('|');
                    var driverInfDetails = driverLib.CheckDriverDetails(driverInputs[0].AsString(), driverInputs[1].AsBool(), driverInputs[2].AsBool());
                    // A null result leaves status false. Otherwise the details are returned as the
                    // XML payload.
                    if (driverInfDetails != null)
                    {
                        status = true;
                        optionalDetails = driverInfDetails.ToXml();
                    }
                }
                else if (param1 == "PackageDriver")
                {
                    driverLib = new DriverLib();
                    LogHelper.LogInformation("ProgramManager.ProcessRequest : Processing request package driver. {0}, {1}", param1, param2);
                    // This needs at least two '|'-separated fields; any fields after the second
                    // are ignored.
                    var packageInputs = param2.Split('|');
                    status = driverLib.PackageDriver(packageInputs[0].AsString(), packageInputs[1].AsString());
                }
                else if (param1 == "InstallPrinter")
                {
                    printerLib = new PrinterLib();
                    LogHelper.LogInformation("ProgramManager.ProcessRequest : Processing request install printer. {0}, {1}", param1, param2);
                    var printerInstallationRequest = param2.FromXMLToObject<PrinterInstallationRequest>();
                    status = printerLib.InstallPrinter(printerInstallationRequest.PrinterDetails, printerInstallationRequest.UserConfiguration, out errorInformation);


               }
                else if (param1 == "RemoveQueue")
                {
                    printerLib = new PrinterLib();
                    LogHelper.LogInformation("ProgramManager.ProcessRequest : Processing request remove queue. {0}, {1}", param1, param2);
                    status = printerLib.RemoveQueue(param2);
                }
                else if (param1 == "RemoveAllQueues")
                {
                    printerLib = new PrinterLib();
                    LogHelper.LogInformation("ProgramManager.ProcessRequest : Processing request remove all queues.");
                    status = printerLib.RemoveAllQueues();
                }
                else if (param1 == "GetPrinterProperties")
                {
                    printerLib = new PrinterLib();
                    LogHelper.LogInformation("ProgramManager.ProcessRequest : Processing request get printer info. {0}, {1}", param1, param2);
                    var printerPropInfo = printerLib.GetPrinterPropInfo(param2);
                    // Success here depends only on GetPrinterPropInfo returning without throwing.
                    // Its result is sent as XML.
                    status = true;
                    optionalDetails = printerPropInfo.ToXml();
                }
                else if (param1 == "InstallPackage")
                {
                    packageLib = new PackageLib();
                    LogHelper.LogInformation("ProgramManager.ProcessRequest : Processing install package request. {0}, {1}", param1, param2);
                    var request = param2.FromXMLToObject<PrinterInstallationRequest>();
                    status = packageLib.InstallPackage(request, out errorInformation);
                }
                else if (param1 == "ClearDirectory")
                {
                    driverLib = new DriverLib();
                    LogHelper.LogInformation("ProgramManager.ProcessRequest : Processing clear directory request. {0}, {1}", param1, param2);
                    // As above, success means CleanDirectory returned without an exception.
                    driverLib.CleanDirectory(param2);
                    status = true;
                }
                else if (param1 == "ApplyACLRestricted")
                {
                    printerLib = new PrinterLib();
                    LogHelper.LogInformation("ProgramManager.ProcessRequest : Processing apply ACL request. {0}", param1);
                    var request = param2.FromXMLToObject<ApplyACLRequest>();
                    // The access type is fixed to Restricted for this action. The printer name and
                    // both user records come from the XML request.
                    status = printerLib.ApplyACL(AccessTypeEnum.Restricted, request.PrinterName, request.UserInfo, request.AdminUserInfo, out errorInformation);
                }
                else if (param1 == "DownloadFile")
                {
                    packageLib = new PackageLib();
                    LogHelper.LogInformation("ProgramManager.ProcessRequest : Processing file download request. {0}", param1);
                    var fileDownloadRequest = param2.FromXMLToObject<FileDownloadRequest>();
                    // A false result gets a fixed error text, because ProcessDownloadFile only
                    // logs its own exceptions.
                    status = ProcessDownloadFile(fileDownloadRequest);
                    if (!status)
                        errorInformation = "Failed to download file.";
                }
                else if (param1 == "RestoreBIDirectional")
                {
                    printerLib = new PrinterLib();
                    LogHelper.LogInformation("ProgramManager.ProcessRequest : Processing restore bi directional request. {0}, {1}", param1, param2);
                    status = printerLib.RestoreBiDirectional(param2, out errorInformation);
                }
                else if (param1 == "GetPrinterPortDetails")
                {
                    LogHelper.LogInformation("ProgramManager.ProcessRequest : Processing get printer port details request. {0}, {1}", param1, param2);
                    // Unlike the other branches, this one uses the static PrinterRegistryReader
                    // rather than a library instance. A null result counts as failure.
                    var portDetails = PrinterRegistryReader.GetPortDetails(param2);
                    if (portDetails != null)
                    {
                        status = true;
                        optionalDetails = portDetails.ToXml();
                    }
                    else
                        errorInformation = "Failed to get printer port details.";
                }
                else if (param1 == "SetPopupDataPermission")
                {
                    commonLib = new CommonLib();
                    LogHelper.LogInformation("ProgramManager.ProcessRequest : Processing popup folder permission request. ");
                    status = commonLib.ApplyPopupFolderACL(out errorInformation);
                }
                else if (param1 == "RestartSpooler")
                {
                    printerLib = new PrinterLib();
                    LogHelper.LogInformation("ProgramManager.ProcessRequest : Processing Spooler restart.");
                    // Status becomes true once the restart call returns without throwing.
                    printerLib.RestartPrintSpoolerService();
                    status = true;
                }
            }
            catch (Exception ex)
            {
                // The exception detail goes only to the log. The client receives this fixed text
                // together with whatever status had been set before the throw.
                errorInformation = "Unknown error occured.";
                LogHelper.LogException(ex, "ProgramManager.ProcessRequest : Exception occured. {0}", param1);
            }
            finally
            {
                try
                {
                    // Only the payload passes through Encript; the status and error text are sent
                    // as they are.
                    PipeResult pipeResult = new PipeResult
                    {
                        Status = status,
                        ResponseData = optionalDetails.Encript(),
                        ErrorMessage = errorInformation
                    };

                    int numberOfretries = 5;
                    // i runs from 0 to 5 inclusive, so there are up to six attempts. Each failed
                    // attempt sleeps one second, including the last. With the 5-second connect
                    // timeout, the worst case is about 6 × (5 + 1) = 36 seconds before the loop
                    // ends.
                    for (int i = 0; i <= numberOfretries; i++)
                    {
                        if (SendResponseToPipe(param1, pipeResult))
                        {
                            break;
                        }
                        Thread.Sleep(1000);
                    }
                }

                catch (Exception ex)
                {
                    LogHelper.LogException(ex, "ProgramManager.ProcessRequest : Failed to send pipe response.");
                }

            }
        }

        /// <summary>
        /// process download file request
        /// </summary>
        /// <param name="fileDownloadRequest"></param>
        /// <returns></returns>
        private bool ProcessDownloadFile(FileDownloadRequest fileDownloadRequest)
        {
            // Stays false if the download throws; the exception is logged and not rethrown.
            bool status = false;
            try
            {
                ApiCommunicator apiCommunicator = new ApiCommunicator(fileDownloadRequest.ServerInfo);
                // The download type picks the API call. Any type other than Driver or
                // DeviceCertificate is treated as a profile download, whose reference id is
                // converted with AsGuid.
                if (fileDownloadRequest.DownloadType == DownloadType.Driver)
                {
                    // Driver downloads also pass the URL and the checksum. The other two types use
                    // only the reference id and the target path.
                    status = apiCommunicator.DownloadDriver(fileDownloadRequest.FileDownloadUrl, fileDownloadRequest.ReferenceID, fileDownloadRequest.FileCheckSum, fileDownloadRequest.FilePath);
                }
                else if (fileDownloadRequest.DownloadType == DownloadType.DeviceCertificate)
                {
                    status = apiCommunicator.DownloadDeviceCert(fileDownloadRequest.ReferenceID,  fileDownloadRequest.FilePath);
                }
                else
                {
                    status = apiCommunicator.DownloadProfile(fileDownloadRequest.ReferenceID.AsGuid(), fileDownloadRequest.FilePath);
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "ProgramManager.ProcessRequest : Failed to send pipe response.");
            }

            return status;
        }

        public bool SendResponseToPipe(string action, PipeResult result)
        {
            // "." is the local machine. The agent only writes, so the pipe is opened for output
            // only. The reading end is whichever process serves a pipe with this name.
            using (NamedPipeClientStream pipeStream = new NamedPipeClientStream(".",
                                "__AbacusRemoteClient__",
                                PipeDirection.Out))
            {
                LogHelper.LogInformation("ProgramManager.SendResponseToPipe : Connecting to the server...");
                try
                {
                    // Waits up to _timeoutSeconds for a server end to accept. Any exception is
                    // caught below and the attempt returns false, so ProcessRequest can retry.
                    pipeStream.Connect(_timeoutSeconds * 1000);
                    LogHelper.LogInformation("ProgramManager.SendResponseToPipe : Connected.");
                    string response = result.ToXml();
                    LogHelper.LogInformation("ProgramManager.SendResponseToPipe : Writing response. Action: {0} , Response:{1}", action, response);

                    using (StreamWriter writer = new StreamWriter(pipeStream))
                    {
                        // The whole PipeResult goes as one line of XML. Flush sends it before the
                        // writer is disposed, and disposing the writer also closes the pipe
                        // stream.
                        writer.WriteLine(response);
                        writer.Flush();
                    }
                    LogHelper.LogInformation("ProgramManager.SendResponseToPipe : Closing server connection.");
                    return true;
                }
                catch (OperationCanceledException oce)
                {
                    LogHelper.LogException(oce, "ProgramManager.SendResponseToPipe :Timeout reached.");
                    return false;
                }
                catch (Exception ex)
                {
                    LogHelper.LogException(ex, "ProgramManager.SendResponseToPipe :exception occured.");
                    return false;
                }
            }
        }
    }

}
