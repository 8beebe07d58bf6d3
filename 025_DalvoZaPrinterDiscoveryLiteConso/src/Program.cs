/*
 * Runs the printer discovery console: it sets up log4net logging, checks the three command-line
 * arguments, then hands the request ID, timeout and progress URI to a PrinterDiscoveryManager and
 * starts discovery. Main returns 0 on success and 1 if any exception reaches it. A logger setup
 * failure is rethrown as NotImplementedException, so Main can write it to a plain startup-error
 * file instead of the unconfigured logger. The logger must be initialized before validation,
 * because validation logs through LogHelper.
 */
using DalvoZa.Common;
using DalvoZa.LogManagement;
using log4net;
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;

namespace DalvoZa.PrinterDiscoveryLite.Console
{
    class Program
    {
        /// <summary>
        /// Returns the process exit code: 0 when discovery completes without an exception reaching
        /// here, otherwise 1.
        /// </summary>
        static int Main(string[] args)
        {
            int iRetVal = 0;

            try
            {
                //Initialize Logging
                InitializeLogger(); 

                //Validate command arguments
                ValidateCommandArguments(args);

                LogHelper.LogInformation("DalvoZa.PrinterDiscoveryLite.Console started against Request ID: {0}.", args[0]);
                LogHelper.LogDebug("Parameter # 1: [Request ID: {0}]", args[0]);
                LogHelper.LogDebug("Parameter # 2: [Process Tomeout: {0}]", args[1]);
                LogHelper.LogDebug("Parameter # 3: [Progres Update Uri: {0}]", args[2]);

                // Validation has already ensured there are at least three arguments and that
                // args[1] parses as an int above zero, so the indexing here is within range.
                PrinterDiscoveryManager manager = new PrinterDiscoveryManager(args[0], args[1].AsInt32(0), args[2]);
                manager.StartPrinterDiscovery();
            }
            catch (NotImplementedException ex)
            {
                iRetVal = 1;
                MarkStartupFailure(ex);
            }
            catch (ArgumentException aex)
            {
                iRetVal = 1;
                LogHelper.LogException(aex, "Argument Exception occurred in Main().");
            }
            catch (Win32Exception wex)
            {
                iRetVal = 1;
                LogHelper.LogException(wex, "Win32Exception occurred in Main()");
            }
            catch (Exception ex)
            {
                iRetVal = 1;
                LogHelper.LogException(ex, "Exception occurred in Main()");
            }
            finally
            {
                // This guards against null or empty args because it also runs when validation
                // failed on missing arguments.
                LogHelper.LogInformation("DalvoZa.PrinterDiscoveryLite.Console completed against Request Id: {0}", (args != null && args.Length > 0) ? args[0] : string.Empty);
            }
            return iRetVal;
        }

        private static void InitializeLogger()
        {
            try
            {
                string sLogPath = GetLogFileDirectory();
                if (!Directory.Exists(sLogPath))
                {
                    Directory.CreateDirectory(sLogPath);
                }

                // These properties are set before configuration, so the configuration file can
                // refer to LogPath and LogFileName when it is loaded.
                GlobalContext.Properties["LogPath"] = sLogPath;
                GlobalContext.Properties["LogFileName"] = Assembly.GetExecutingAssembly().GetName().Name;
                // ConfigureAndWatch loads log4net.config from the application base directory and
                // reloads it if that file changes later.
                log4net.Config.XmlConfigurator.ConfigureAndWatch(new FileInfo(AppDomain.CurrentDomain.BaseDirectory + "log4net.config"));
            }
            catch (Exception ex)
            {
                // Any setup error is turned into NotImplementedException, which Main treats as a
                // startup failure.
                throw new NotImplementedException(ex.Message);
            }
        }

        /// <summary>
        /// Appends the error to "&lt;assembly name&gt;-StartupError.log" in the same directory the
        /// logger would use. It swallows all exceptions so that Main still returns 1 normally.
        /// </summary>
        private static void MarkStartupFailure(NotImplementedException ex)
        {
            try
            {
                string sLogPath = GetLogFileDirectory();
                if (!Directory.Exists(sLogPath))
                {
                    Directory.CreateDirectory(sLogPath);
                }

                // Marking Error File.
                string sLogFileName = string.Format("{0}-StartupError.log", Assembly.GetExecutingAssembly().GetName().Name);
                string sLogFilePath = Path.Combine(sLogPath, sLogFileName);
                string sError = string.Format("Error [{0}]:{1}{2}{1}", DateTime.Now, Environment.NewLine, ex);
                File.AppendAllText(sLogFilePath, sError);
            }
            catch
            { }
        }

        /// <summary>
        /// The directory is the "FenteMex" folder under the current user's temp path. Both the
        /// logger and the startup-error file use it.
        /// </summary>
        public static string GetLogFileDirectory()
        {
            try
            {
                string sLogPath = System.IO.Path.Combine(WinUtility.GetTempPathForCurrentUser(), "FenteMex");

                return sLogPath;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Collects every problem into a single message and throws one ArgumentException at the
        /// end, so the caller sees all errors at once. For example, args {"id", "abc"} reports both
        /// a too-low count and an invalid timeout, and the URI check is skipped because Length 2 is
        /// not greater than index 2.
        /// </summary>
        private static void ValidateCommandArguments(string[] args)
        {
            try
            {
                LogHelper.LogDebug("Validating request argument(s)...");

                bool bArgValidationErrors = false;
                string argumentErrors = "Following argument validation errors occurred:";

                if (args == null || args.Length == 0)
                {
                    bArgValidationErrors = true;
                    argumentErrors += string.Format("{0}There is no argument specified", Environment.NewLine);
                }
                else
                {
                    // Too few arguments does not stop the later checks. Each later check tests the
                    // length before indexing its own position.
                    if (args.Length < REQUIRED_ARGUMENTS)
                    {
                        bArgValidationErrors = true;
                        argumentErrors += string.Format("{0}Argument count is less than the required numbers ({1}).", Environment.NewLine, REQUIRED_ARGUMENTS);
                    }

                    //Request ID is mandatory argumant
                    if (string.IsNullOrWhiteSpace(args[0]))
                    {
                        bArgValidationErrors = true;
                        argumentErrors += string.Format("{0}Parameter # {1}: RequestId not specified.", Environment.NewLine, REQUESTID_PARAM_INDEX + 1);
                    }

                    //Process Timeout is mandatory argumant
                    if (args.Length > PROCESSTIMEOUT_PARAM_INDEX && string.IsNullOrWhiteSpace(args[1]))
                    {
                        bArgValidationErrors = true;
                        argumentErrors += string.Format("{0}Parameter # {1}: Process Timeout not specified.", Environment.NewLine, PROCESSTIMEOUT_PARAM_INDEX + 1);
                    }

                    int iProcessTimeoutInMS = 0;
                    // When TryParse fails, the || short-circuits, so Convert.ToInt32 runs only on
                    // text that already parsed. Values such as "0" or "-5" still fail the > 0
                    // test. A whitespace timeout is reported twice, once as missing and once as
                    // invalid.
                    if (args.Length > PROCESSTIMEOUT_PARAM_INDEX && (!int.TryParse(args[1], out iProcessTimeoutInMS) || Convert.ToInt32(args[1]) <= 0))
                    {
                        bArgValidationErrors = true;
                        argumentErrors += string.Format("{0}Parameter # {1}: Invalid Process Timeout specified. Must be an positive integral value > 0."
                                                        , Environment.NewLine, PROCESSTIMEOUT_PARAM_INDEX + 1);
                    }

                    //Discovery Progress Api Uri is mandatory argumant
                    if (args.Length > DISCOVERYPROGRESSAPIURI_PARAM_INDEX && string.IsNullOrWhiteSpace(args[2]))
                    {
                        bArgValidationErrors = true;
                        argumentErrors += string.Format("{0}Parameter # {1}: Discovery Progress Api Uri not specified.", Environment.NewLine, DISCOVERYPROGRESSAPIURI_PARAM_INDEX + 1);
                    }
                }

                if (bArgValidationErrors)
                {
                    // The usage line is appended only when at least one error was found.
                    argumentErrors += string.Format("{0}Usage: DalvoZa.PrinterDiscoveryLite.Console \"<Request ID (Guid)>\" \"<Process Timeout In MS>\" \"<DiscoveryProgressApiUri>\"", Environment.NewLine);
                    throw new ArgumentException(argumentErrors);
                }
            }
            catch
            {
                throw;
            }
        }

        #region | Private Variables |
        /// <summary>
        /// The index constants number the messages one-based. For example, index 1 prints as
        /// "Parameter # 2".
        /// </summary>
        private const int REQUIRED_ARGUMENTS = 3;
        private const int REQUESTID_PARAM_INDEX = 0;
        private const int PROCESSTIMEOUT_PARAM_INDEX = 1;
        private const int DISCOVERYPROGRESSAPIURI_PARAM_INDEX = 2;

        #endregion
    }
}
