/*
 * Runs a batch script from the BatchCommands folder of the install directory, passing an
 * administrator user name and password, to change DCOM permissions.
 * InvokeDCOMPermissionSettingsCommand builds the script path and hands it to RunCommand, and exit
 * code 0 gives true. Timeouts, start failures and other exceptions are logged and give false.
 * RunCommand starts the script with the runas verb and waits a bounded time for it to finish.
 */
using DalvoZa.LogManagement;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;

namespace DalvoZa.Common
{
    public static class DCOMPermissionManager
    {
        /// <summary>
        /// Timeout in milliseconds (30 s) that RunCommand waits for the process.
        /// </summary>
        private const int COMMAND_TIMEOUT = 30000;
        /// <summary>
        /// Script paths take the form &lt;install dir&gt;\BatchCommands\&lt;script name&gt;, with
        /// the install directory taken from RegistrySettingsReader.GetInstallDirPath on each call.
        /// </summary>
        private const string BATCH_COMMAND_FOLDER = "BatchCommands";
        private const string INVOKE_COMMAND_FILE_NAME = "AppServDCOMPermissionGrant.bat";
        private const string REVOKE_COMMAND_FILE_NAME = "AppServDCOMPermissionRevoke.bat";

        /// <summary>
        /// Starts the grant script and returns true when the script exits with code 0.
        /// </summary>
        public static bool InvokeDCOMPermissionSettingsCommand(string adminUserName, string adminUserPassword)
        {
            bool isSuccess = false;
            try
            {
                string commandFilePath = Path.Combine(RegistrySettingsReader.GetInstallDirPath(),
                                             BATCH_COMMAND_FOLDER,
                                             INVOKE_COMMAND_FILE_NAME);

                // RunCommand throws TimeoutException when the script outlives COMMAND_TIMEOUT, and
                // Win32Exception when Windows cannot start the file. The catch blocks below log
                // each kind with its own text.
                int processResult = RunCommand(commandFilePath, adminUserName, adminUserPassword);
                // Any nonzero exit code, such as 1, gives false.
                isSuccess = processResult == 0;
            }
            catch (TimeoutException te)
            {
                LogHelper.LogException(te, "Timeout exception occurred in InvokeDCOMPermissionSettingsCommand()");
            }
            catch (Win32Exception we)
            {
                LogHelper.LogException(we, "Win32 exception occurred in InvokeDCOMPermissionSettingsCommand()");
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Exception occurred in InvokeDCOMPermissionSettingsCommand()");
            }
            return isSuccess;
        }

        public static bool RevokeDCOMPermissionSettingsCommand(string adminUserName, string adminUserPassword)
        {
            bool isSuccess = false;
            try
            {
                string commandFilePath = Path.Combine(RegistrySettingsReader.GetInstallDirPath(),
                                                   BATCH_COMMAND_FOLDER,
                                                   INVOKE_COMMAND_FILE_NAME);
            }
            catch (TimeoutException te)
            {
                LogHelper.LogException(te, "Timeout exception occurred in RevokeDCOMPermissionSettingsCommand()");
            }
            catch (Win32Exception we)
            {
                LogHelper.LogException(we, "Win32 exception occurred in RevokeDCOMPermissionSettingsCommand()");
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Exception occurred in RevokeDCOMPermissionSettingsCommand()");
            }
            return isSuccess;
        }

        #region Implementation

        /// <summary>
        /// Starts the script with the user name and password as quoted arguments. Waits up to
        /// COMMAND_TIMEOUT and returns the script's exit code.
        /// </summary>
        private static int RunCommand(string commandFilePath, string adminsUserName, string adminUserPassword)
        {
            int returnResult = 0;
            try
            {
                ProcessStartInfo processInfo = new ProcessStartInfo();
                processInfo.FileName = commandFilePath;
                // Each value is wrapped in double quotes, so a name such as Admin One reaches the
                // script as a single argument. The user name arrives as %1 and the password as %2.
                processInfo.Arguments = String.Format("\"{0}\" \"{1}\"", adminsUserName, adminUserPassword);
                // runas asks Windows to start the script elevated. A verb takes effect only when
                // ProcessStartInfo.UseShellExecute is true, and this code leaves that property at
                // its default.
                processInfo.Verb = "runas";
                
                Process process = new Process();
                process.StartInfo = processInfo;
                process.Start();
                // WaitForExit returns false after 30000 ms without an exit, which becomes a
                // TimeoutException for the caller.
                if (!process.WaitForExit(COMMAND_TIMEOUT))
                {
                    throw new TimeoutException();
                }
                // ExitCode is read only after the exit is confirmed, because it is unavailable
                // while the process is still running.
                returnResult = process.ExitCode;
            }
            catch
            {
                throw;
            }
            return returnResult;
        }
        #endregion
    }  
}
