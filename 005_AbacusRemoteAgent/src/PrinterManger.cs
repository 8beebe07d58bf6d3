/*
 * Requests printer operations from a separate service through AgentServiceCommunicator: installing
 * printers and packages, applying ACLs, removing queues, restarting the spooler, and reading
 * printer and port details. For most of them it then waits for the service's reply over a named
 * pipe through NamePipeHelper. The usual path is NotifyAgent with an UpdateServiceType and a
 * payload (XML, a name or a command string), then StartPipeServer with a wait limit, then copying
 * PipeResult.Status and ErrorMessage to the caller. Some methods send a printui.dll command string
 * as RJinvokeonusersession and report success as soon as the service accepts it, and two run such
 * commands locally through CommandHelper. Exceptions are caught and logged, so failure comes back
 * as false, null or only a log entry.
 */
using DalvoZa.Common;
using Abacus.Remote.Data;
using Abacus.RemoteAgent.Helper;
using Abacus.RemoteAgent.HttpRequestHandler;
using DalvoZa.LogManagement;
using System;

namespace Abacus.RemoteAgent
{
    public class PrinterManger
    {
        /// <summary>
        /// Created in the constructor and shared by all request methods; in every method that waits
        /// on the pipe, StartPipeServer is called only after NotifyAgent has returned true.
        /// </summary>
        AgentServiceCommunicator agentCommunicator = null;
        NamePipeHelper namePipeHelper = null;
        /// <summary>
        /// Wait limit passed to StartPipeServer for queue removals, property and port queries,
        /// popup permission and spooler restart. The two installs use _maxtimeoutInSec (420), and
        /// the ACL and bi-directional requests pass 300 directly.
        /// </summary>
        int _timeoutInSec = 180;
        int _maxtimeoutInSec = 420;


        /// <summary>
        /// Reads ProgramManager.Instance.RuntimeSettings to build the communicator. Any exception
        /// here is rethrown to the caller, so no instance exists with unset helpers.
        /// </summary>
        public PrinterManger()
        {
            try
            {
                agentCommunicator = new AgentServiceCommunicator(ProgramManager.Instance.RuntimeSettings);
                namePipeHelper = new NamePipeHelper();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Removes every double quote so a value cannot end the quoted /n or /a argument it is
        /// placed in. For example, My "HP" Printer becomes My HP Printer, and null is returned as
        /// null.
        /// </summary>
        private static string StripQuotes(string value)
        {
            return value == null ? value : value.Replace("\"", "");
        }

        /// <summary>
        /// Sends the request as XML, then waits up to _maxtimeoutInSec on the pipe for the outcome.
        /// It returns the service's Status and ErrorMessage, so errorMessage holds whatever the
        /// service sent even on success. A null pipe result, a rejected notification or an
        /// exception gives false with a message.
        /// </summary>
        public bool InstallPrinter(PrinterInstallationRequest installationRequest, out string errorMessage)
        {
            errorMessage = "";
            bool status = false;
            try
            {
                if (agentCommunicator.NotifyAgent(UpdateServiceType.InstallPrinter, installationRequest.ToXml()))
                {                    
                   // The caller blocks until StartPipeServer returns; a null return is treated as
                   // a failed install.
                   PipeResult result = namePipeHelper.StartPipeServer(_maxtimeoutInSec);
                    if (result != null)
                    {
                        status = result.Status;
                        errorMessage = result.ErrorMessage;
                    }
                    else
                        errorMessage = "Failed to install printer";
                }
                else
                {
                    errorMessage = "Falied to communicate with service";
                    LogHelper.LogError("PrinterManger.InstallPrinter: Falied to communicate with service.");
                }
            }
            catch (Exception ex)
            {
                // Exceptions from ToXml, NotifyAgent or the pipe all land here, and errorMessage
                // carries the exception's own text.
                errorMessage = ex.Message;
                LogHelper.LogException(ex, "Error in PrinterManger.InstallPrinter()");
            }

            return status;
        }

        /// <summary>
        /// Same flow as InstallPrinter, sent as UpdateServiceType.InstallPackage, with the same
        /// wait limit and the same text for a null pipe result.
        /// </summary>
        public bool InstallPackage(PrinterInstallationRequest installationRequest, out string errorMessage)
        {
            errorMessage = "";
            bool status = false;
            try
            {
                if (agentCommunicator.NotifyAgent(UpdateServiceType.InstallPackage, installationRequest.ToXml()))
                {
                    PipeResult result = namePipeHelper.StartPipeServer(_maxtimeoutInSec);
                    if (result != null)
                    {
                        status = result.Status;
                        errorMessage = result.ErrorMessage;
                    }
                    else
                        errorMessage = "Failed to install printer";
                }
                else
                {
                    errorMessage = "Falied to communicate with service";
                    LogHelper.LogError("PrinterManger.InstallPackage: Falied to communicate with service.");
                }
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                LogHelper.LogException(ex, "Error in PrinterManger.InstallPackage()");
            }

            return status;
        }

        /// <summary>
        /// Runs printui.dll /Ss locally through CommandHelper rather than through the service,
        /// storing the printer's settings to destPath. Success depends only on ExecuteCommand
        /// returning true.
        /// </summary>
        public bool CreateProfile(string printerName, string destPath, out string errorMessage)
        {
            errorMessage = string.Empty;
            bool isSuccess = false;
            try
            {               
                CommandHelper commandHelper = new CommandHelper();
                // Both values are stripped of quotes before being wrapped in quotes, so each stays
                // one argument to PrintUIEntry.
                string cmd = string.Format("rundll32 printui.dll,PrintUIEntry /Ss /q  /n \"{0}\" /a \"{1}\" \"", StripQuotes(printerName), StripQuotes(destPath));
                LogHelper.LogInformation("PrinterLib.CreateProfile : cmd {0}", cmd);
                if (commandHelper.ExecuteCommand(cmd))
                {
                    LogHelper.LogInformation("PrinterLib.CreateProfile : Printer profile created successfully.");
                    isSuccess = true;
                }
                else
                    errorMessage = "Failed to create printer profile";

            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;               
                LogHelper.LogException(ex, "Error in PrinterManger.CreateProfile()");
            }

            return isSuccess;
        }

        /// <summary>
        /// Builds a printui.dll /Sr restore command wrapped in cmd.exe /c and hands it to the
        /// service as RJinvokeonusersession. No pipe result is awaited, so true means only that the
        /// service accepted the request, not that the profile was applied.
        /// </summary>
        public bool ApplyProfile(string printerName, string profilePath, out string errorMessage)
        {
            bool status = false;
            errorMessage = "";           
            try
            {
                string cmd = string.Format("cmd.exe /c \"rundll32 printui.dll,PrintUIEntry /Sr /q  /n \"{0}\" /a \"{1}\" m u r p\"", StripQuotes(printerName), StripQuotes(profilePath));

                if (agentCommunicator.NotifyAgent(UpdateServiceType.RJinvokeonusersession, cmd))
                    status = true;
                else
                {
                    errorMessage = "Falied to communicate with service";
                    LogHelper.LogError("PrinterManger.ApplyProfile: Falied to communicate with service.");
                }                               

            }
            catch (Exception ex)
            {
                // Exceptions give a fixed message here rather than ex.Message.
                errorMessage = "Failed to apply printer profile.";
                LogHelper.LogException(ex, "Error in PrinterManager.ApplyProfile()");
            }

            return status;
        }

        /// <summary>
        /// Runs the same /Sr restore as ApplyProfile, but locally through CommandHelper and with
        /// the flags c u r p instead of m u r p. The result therefore reflects ExecuteCommand
        /// rather than delivery to the service.
        /// </summary>
        public bool ApplyProfileUserPreferenceOnly(string printerName, string profilePath, out string errorMessage)
        {
            bool isSuccess = false;
            errorMessage = "";
            try
            {
                CommandHelper commandHelper = new CommandHelper();
                string cmd = string.Format("cmd.exe /c \"rundll32 printui.dll,PrintUIEntry /Sr /q  /n \"{0}\" /a \"{1}\" c u r p\"", StripQuotes(printerName), StripQuotes(profilePath));
                LogHelper.LogInformation("PrinterLib.ApplyProfileUserPreferenceOnly : cmd {0}", cmd);
                if (commandHelper.ExecuteCommand(cmd))
                {
                    LogHelper.LogInformation("PrinterLib.ApplyProfileUserPreferenceOnly : Printer profile applied successfully.");
                    isSuccess = true;
                }
                else
                    errorMessage = "Failed to apply printer profile";

            }
            catch (Exception ex)
            {
                errorMessage = "Failed to apply printer profile.";
                LogHelper.LogException(ex, "Error in PrinterManager.ApplyProfileUserPreferenceOnly()");
            }

            return isSuccess;
        }

        /// <summary>
        /// Sends a printui.dll /y command through the service to make printerName the default. As
        /// in ApplyProfile, true only confirms that the service took the request.
        /// </summary>
        public bool SetDefaultPrinter(string printerName, out string errorMessage)
        {
            bool status = false;
            errorMessage = "";
            try
            {
                string cmd = string.Format("rundll32 printui.dll,PrintUIEntry /q /y /n \"{0}\"", StripQuotes(printerName));

                if (agentCommunicator.NotifyAgent(UpdateServiceType.RJinvokeonusersession, cmd))
                    status = true;
                else
                {
                    errorMessage = "Falied to communicate with service";
                    LogHelper.LogError("PrinterManger.SetDefaultPrinter: Falied to communicate with service.");
                }

            }
            catch (Exception ex)
            {
                errorMessage = "Failed to set default printer.";
                LogHelper.LogException(ex, "Error in PrinterManager.SetDefaultPrinter()");
            }

            return status;
        }

        /// <summary>
        /// Sends only the printer name with RestoreBIDirectional and waits on the pipe with a fixed
        /// limit of 300 instead of either field.
        /// </summary>
        public bool RestorePrinterBiDirectional(string printerName, out string errorMessage)
        {
            bool status = false;
            errorMessage = "";
            try
            {
                if (agentCommunicator.NotifyAgent(UpdateServiceType.RestoreBIDirectional, printerName))
                {
                    PipeResult result = namePipeHelper.StartPipeServer(300);
                    if (result != null)
                    {
                        status = result.Status;
                        errorMessage = result.ErrorMessage;
                    }
                    else
                        errorMessage = "Failed to restore printer bi directional settings";
                }
                else
                {
                    errorMessage = "Falied to communicate with service";
                    LogHelper.LogError("PrinterManger.RestorePrinterBiDirectional: Falied to communicate with service.");
                }

            }
            catch (Exception ex)
            {
                errorMessage = "Failed to restore printer bi directional settings.";
                LogHelper.LogException(ex, "Error in PrinterManager.RestorePrinterBiDirectional()");
            }

            return status;
        }

        /// <summary>
        /// Packs the printer name and the two string arrays into an ApplyACLRequest sent as XML.
        /// The arrays are assigned as given without checks, so null or empty arrays are not
        /// rejected here.
        /// </summary>
        public bool ApplyACLRestricted(string printerName, string[] userInfo, string[] adminUserInfo, out string errorMessage)
        {
            errorMessage = string.Empty;
            bool status = false;
            try
            {
                ApplyACLRequest applyACLRequest = new ApplyACLRequest();
                applyACLRequest.PrinterName = printerName;
                applyACLRequest.UserInfo = userInfo;
                applyACLRequest.AdminUserInfo = adminUserInfo;

                if (agentCommunicator.NotifyAgent(UpdateServiceType.ApplyACLRestricted, applyACLRequest.ToXml()))
                {                    
                    // Same fixed wait of 300 as RestorePrinterBiDirectional; the outcome text
                    // comes from the service's PipeResult.
                    PipeResult result = namePipeHelper.StartPipeServer(300);
                    if (result != null)
                    {
                        status = result.Status;
                        errorMessage = result.ErrorMessage;
                    }
                    else
                        errorMessage = "Failed to apply printer restricted ACL";
                }
                else
                {
                    errorMessage = "Falied to communicate with service";
                    LogHelper.LogError("PrinterManger.ApplyACLRestricted: Falied to communicate with service.");
                }


            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                LogHelper.LogException(ex, "Error in PrinterManger.ApplyACLRestricted()");
            }

            return status;
        }


        /// <summary>
        /// Reports only a boolean: failures are logged, not returned as text. A null pipe result, a
        /// rejected notification or an exception all give false.
        /// </summary>
        public bool RemoveQueue(string queueName)
        {
            bool status = false;
            try
            {
                if (agentCommunicator.NotifyAgent(UpdateServiceType.RemoveQueue, queueName))
                {                    
                    PipeResult result = namePipeHelper.StartPipeServer(_timeoutInSec);
                    if (result != null)
                    {
                        status = result.Status;
                    }
                    else
                        LogHelper.LogError("PrinterManger.RemoveQueue: Failed to remove queue.");
                }
                else
                    LogHelper.LogError("DriverManager.PackageDriver: Falied to communicate with service.");

            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Error in PrinterManger.RemoveQueue()");
            }

            return status;
        }


        public bool RemoveAllQueues()
        {
            bool status = false;
            try
            {
                // The payload is the fixed text AllQueues, since this request names no single
                // queue.
                if (agentCommunicator.NotifyAgent(UpdateServiceType.RemoveAllQueues, "AllQueues"))
                {
                    PipeResult result = namePipeHelper.StartPipeServer(_timeoutInSec);
                    if (result != null)
                    {
                        status = result.Status;
                    }
                    else
                        LogHelper.LogError("PrinterManger.RemoveQueue: Failed to remove all queues.");
                }
                else
                    LogHelper.LogError("DriverManager.PackageDriver: Falied to communicate with service.");

            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Error in PrinterManger.RemoveAllQueues()");
            }

            return status;
        }

        /// <summary>
        /// Returns null unless the service reports success with non-empty ResponseData. That data
        /// is passed through ExtensionClass.Decript and then deserialized from XML into
        /// PrinterPropInfo. An exception during either step is caught and also yields null.
        /// </summary>
        public PrinterPropInfo GetPrinterPropInfo(string printerName)
        {
            PrinterPropInfo propertyInfo = null;
            try
            {
                if (agentCommunicator.NotifyAgent(UpdateServiceType.GetPrinterProperties, printerName))
                {
                    PipeResult result = namePipeHelper.StartPipeServer(_timeoutInSec);
                    if (result != null && result.Status && !string.IsNullOrEmpty(result.ResponseData))
                    {
                        propertyInfo = ExtensionClass.Decript(result.ResponseData).FromXMLToObject<PrinterPropInfo>();                        
                    }
                }
                else
                    LogHelper.LogError("PrinterManger.GetPrinterPropInfo: Falied to communicate with service.");

            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Error in PrinterManger.GetPrinterPropInfo()");
            }

            return propertyInfo;
        }

        /// <summary>
        /// Sends a printui.dll /dn command through the service to delete the printer connection
        /// named printerName. True confirms only that the service accepted it.
        /// </summary>
        public bool RemoveNetworkPrinter(string printerName, out string errorMessage)
        {
            bool status = false;
            errorMessage = "";
            try
            {
                string cmd = string.Format("rundll32 printui.dll,PrintUIEntry /dn /q /n \"{0}\"", StripQuotes(printerName));

                if (agentCommunicator.NotifyAgent(UpdateServiceType.RJinvokeonusersession, cmd))
                    status = true;
                else
                {
                    errorMessage = "Falied to communicate with service";
                    LogHelper.LogError("PrinterManger.RemoveNetworkPrinter: Falied to communicate with service.");
                }

            }
            catch (Exception ex)
            {
                errorMessage = "Failed to set default printer.";
                LogHelper.LogException(ex, "Error in PrinterManager.RemoveNetworkPrinter()");
            }

            return status;
        }


        /// <summary>
        /// Same query flow as GetPrinterPropInfo, keyed by port name and producing
        /// PrinterPortDetails, or null on any failure.
        /// </summary>
        public PrinterPortDetails GetPrinterPortDetails(string portName)
        {
            PrinterPortDetails portDetails = null;
            try
            {
                if (agentCommunicator.NotifyAgent(UpdateServiceType.GetPrinterPortDetails, portName))
                {
                    PipeResult result = namePipeHelper.StartPipeServer(_timeoutInSec);
                    if (result != null && result.Status && !string.IsNullOrEmpty(result.ResponseData))
                    {
                        portDetails = ExtensionClass.Decript(result.ResponseData).FromXMLToObject<PrinterPortDetails>();                        
                    }
                }
                else
                    LogHelper.LogError("PrinterManger.GetPrinterPortDetails: Falied to communicate with service.");

            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Error in PrinterManger.GetPrinterPortDetails()");
            }

            return portDetails;
        }

        /// <summary>
        /// Sends SetPopupDataPermission with the payload full and waits on the pipe. Only success
        /// is logged; a false or null pipe result is dropped without a log entry, and the caller
        /// gets no result.
        /// </summary>
        public void SetPopupFolderPermission()
        {
            try
            {
                if (agentCommunicator.NotifyAgent(UpdateServiceType.SetPopupDataPermission, "full"))
                {                   
                    PipeResult result = namePipeHelper.StartPipeServer(_timeoutInSec);
                    if (result != null && result.Status)
                        LogHelper.LogInformation("PrinterManger.SetPopupFolderPermission : Popup folder permission set successfully");
                }
                else
                    LogHelper.LogError("PrinterManger.SetPopupFolderPermission: Falied to communicate with service.");

            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Error in PrinterManger.SetPopupFolderPermission()");
            }
        }

        /// <summary>
        /// Same pattern as SetPopupFolderPermission: callers cannot tell whether the restart
        /// succeeded, and only the log records a success.
        /// </summary>
        public void RestartSpooler()
        {
            try
            {
                if (agentCommunicator.NotifyAgent(UpdateServiceType.RestartSpooler, "RestartSpooler"))
                {                   
                    PipeResult result = namePipeHelper.StartPipeServer(_timeoutInSec);
                    if (result != null && result.Status)
                        LogHelper.LogInformation("PrinterManger.RestartSpooler : Spooler restarted successfully");
                }
                else
                    LogHelper.LogError("PrinterManger.RestartSpooler: Falied to communicate with service.");

            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Error in PrinterManger.RestartSpooler()");
            }
        }



    }
}
