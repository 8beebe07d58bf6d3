/*
 * Starts the agent by setting up log4net logging in a folder under the current user's temp path,
 * logging the entry assembly version, and handing the command line to SingleInstanceManager.Run.
 * AppContext processes a command line through CommandlineRequestHandler when it is constructed.
 * Its Activate method handles a further command line by showing a short busy window, except for
 * three operation types. On application exit it calls
 * SingleInstanceManager.CheckForSingleInstance(true) and ends the process with exit code 0.
 */
using Microsoft.VisualBasic.ApplicationServices;
using DalvoZa.Common;
using WAppContext = Abacus.RemoteAgent.AppContext;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DalvoZa.LogManagement;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Threading;
using System.Collections.Generic;
using log4net.Config;
using log4net;
using log4net.Core;
using log4net.Util;

namespace Abacus.RemoteAgent
{
    static class Program
    {
        /// <summary>
        /// Stored as the log4net LogFileName global property, which log4net.config can reference.
        /// </summary>
        public static string APPLICATION_LOG_FILENAME = "Abacus.RemoteAgent";

        #region Main method
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Runs before the try, so a failure while setting up logging is not caught by Main.
            // Logging is configured first so that every later step can be recorded.
            InitLogFile();

            try
            {
                LogHelper.LogInformation("Start -- Abacus.RemoteAgent Version:{0}", Assembly.GetEntryAssembly().GetName().Version);

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // All further work happens inside Run; any exception escaping it is logged, and
                // Main then returns.
                SingleInstanceManager manager = new SingleInstanceManager();
                manager.Run(args);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Failed in Abacus.RemoteAgent. Error: " + ex.Message);
            }

        }
        #endregion Main method

        #region GetAppVersion
        /// <summary>
        /// Returns the fallback text if reading the assembly name throws.
        /// </summary>
        private static string GetAppVersion()
        {
            try
            {
                Assembly asm = Assembly.GetExecutingAssembly();
                AssemblyName appName = asm.GetName();
                return string.Format("Application: {0}, Version: {1}", DalvoZa.Common.Extensions.AsString(appName.Name, ""), DalvoZa.Common.Extensions.AsString(appName.Version, ""));

            }
            catch { }
            return "Unknown Application assembly & Version";
        }
        #endregion GetAppVersion

        #region InitLogFile
        public static void InitLogFile()
        {
            string logFilePath = LogFilePath();
            if (!Directory.Exists(logFilePath))
            {
                Directory.CreateDirectory(logFilePath);
            }
            // The properties are set before ConfigureAndWatch so that appenders built from the
            // config see the path and file name.
            GlobalContext.Properties["LogPath"] = logFilePath;

            GlobalContext.Properties["LogFileName"] = APPLICATION_LOG_FILENAME;

            string executablePath = Assembly.GetEntryAssembly().Location;
            string executableDir = Path.GetDirectoryName(executablePath);

            // log4net.config is read from the executable's folder, not the working directory, and
            // is watched so that edits are reapplied while the process runs.
            XmlConfigurator.ConfigureAndWatch(new FileInfo(Path.Combine(executableDir, "log4net.config")));
            LogHelper.LogInformation("-----------------------------------------------------------------------------------------");
        }

        public static string LogFilePath()
        {
            // The log folder is per user, under that user's temp directory.
            string tempDir = WinUtility.GetTempPathForCurrentUser();
            string logFolderPath = Path.Combine(tempDir, "FenteMex");

            return logFolderPath;
        }
        #endregion InitLogFile

    }

    public class AppContext : ApplicationContext
    {
        /// <summary>
        /// Registers the exit handler first, then processes the startup command line. Only
        /// IOException is caught, which shows a message and ends the message loop; other exceptions
        /// reach the caller.
        /// </summary>
        public AppContext(StartupEventArgs eventArgs)
        {
            Application.ApplicationExit += new EventHandler(this.OnApplicationExit);
            try
            {
                LogHelper.LogInformation("OS info {0} bit", Environment.Is64BitOperatingSystem ? "64" : "32");
                LogHelper.LogInformation("Process running in {0} bit", Environment.Is64BitProcess ? "64" : "32");

                CommandlineRequestHandler commandLineHandler = new CommandlineRequestHandler(eventArgs.CommandLine);
                commandLineHandler.Process();

            }
            catch (IOException e)
            {
                MessageBox.Show("An error occurred while attempting to show the application." +
                                "The error is:" + e.ToString());
                this.ExitThread();
            }
        }

        /// <summary>
        /// Reads the op parameter. SyncDevice, SyncProfile and VerifyPrinterACLOnUserLogin return
        /// at once; any other value, including no op at all, shows a busy dialog on a pool thread.
        /// The calling thread sleeps 2000 ms and then closes the dialog. All exceptions are
        /// ignored.
        /// </summary>
        public void Activate(ReadOnlyCollection<string> commandLine)
        {
            LogHelper.LogDebug("-- new command line message received");

            try
            {
                LogHelper.LogInformation("Application invoked: OnStartupNextInstance - Ignoring request as one process already running.");

                //Show BUSY window
                string operationType = "";
                CommandlineRequestHandler commandLineHandler = new CommandlineRequestHandler(commandLine);
                Dictionary<string, string> dic = commandLineHandler.GetParams();
                if (dic.ContainsKey("op"))
                    operationType = dic["op"];

                if (operationType == "SyncDevice" ||
                    operationType == "SyncProfile" ||
                    operationType == "VerifyPrinterACLOnUserLogin")
                    return;

                frmBusey buseyWindow = new frmBusey();
                Task.Run(() =>
                {
                    buseyWindow.ShowDialog();
                });
                Thread.Sleep(2000);
                buseyWindow.Close();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Calls CheckForSingleInstance with true, ends the message loop, then forces the process
        /// to exit with code 0. Any exception is ignored.
        /// </summary>
        private void OnApplicationExit(object sender, EventArgs e)
        {
            try
            {
                SingleInstanceManager.CheckForSingleInstance(true);
                ExitThread();

                Environment.Exit(0);
            }
            catch { }
        }

        private void OnFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void OnFormClosed(object sender, EventArgs e)
        {
        }
    }

}
