/*
 * Entry point of the agent console. Main sets up log4net first, so every later log call writes to
 * the per-user log folder, and then hands the arguments to SingleInstanceManager, whose startup
 * creates an AppContext. AppContext gives the startup command line, and any command line forwarded
 * later through Activate, to a new CommandlineRequestHandler each time. On application exit it
 * releases the single-instance mutex before ending the process.
 */
using DalvoZa.Common;
using DalvoZa.LogManagement;
using Microsoft.VisualBasic.ApplicationServices;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Abacus.Remote.Console
{
    internal static class Program
    {
        public static string APPLICATION_LOG_FILENAME = "Abacus.RemoteAgent.Console";
        /// <summary>
        /// main
        /// </summary>
        /// <param name="args"></param>
        [STAThread]
        static void Main(string[] args)
        {
            InitLogFile();
            try
            {
                LogHelper.LogInformation("Start -- Abacus.RemoteAgent.Console. Version :{0}", Assembly.GetEntryAssembly().GetName().Version);
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                SingleInstanceManager manager = new SingleInstanceManager();
                manager.Run(args);
            }
            catch (Exception exception)
            {
                // Anything thrown during startup or the run ends here as a log entry, and Main
                // then returns.
                LogHelper.LogException(exception, "Failed in Abacus.RemoteAgent.Console. Error: " + exception.Message);
            }
        }

        /// <summary>
        /// get application version
        /// </summary>
        /// <returns></returns>
        private static string GetAppVersion()
        {
            try
            {
                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
                System.Reflection.AssemblyName assemblyName = assembly.GetName();
                // AsString is applied to the name and the version. Any exception falls through to
                // the fixed text below.
                return string.Format("Application: {0}, Version: {1}",
                    assemblyName.Name.AsString(),
                    assemblyName.Version.AsString()
                    );
            }
            catch
            {
                //Do nothing
            }
            return "Unknown Application assembly & Version";
        }

        public static void InitLogFile()
        {
            string logFilePath = LogFilePath();
            // The folder is created before log4net is configured, so the log file's directory
            // exists when logging starts.
            if (!Directory.Exists(logFilePath))
            {
                Directory.CreateDirectory(logFilePath);
            }

            // These properties are set before the configuration is loaded, so log4net.config can
            // refer to them as properties when it is read.
            log4net.GlobalContext.Properties["LogPath"] = logFilePath;
            log4net.GlobalContext.Properties["LogFileName"] = APPLICATION_LOG_FILENAME;

            Assembly assembly = Assembly.GetEntryAssembly();
            string currentPath = assembly.Location;
            string strFolderPath = Path.GetDirectoryName(currentPath);
            // The config file is read from the executable's folder. ConfigureAndWatch reloads it
            // if the file changes while the agent runs.
            log4net.Config.XmlConfigurator.ConfigureAndWatch(
                                new FileInfo(Path.Combine(strFolderPath, "log4net.config")));

            LogHelper.LogInformation("-----------------------------------------------------------------------------------------");
        }

        /// <summary>
        /// The path of the Log File.
        /// </summary>
        public static string LogFilePath()
        {
            string winTempPath = WinUtility.GetTempPathForCurrentUser();
            string logFilePath = Path.Combine(winTempPath, "FenteMex");

            return logFilePath;
        }
    }

    public class AppContext : ApplicationContext
    {
        public AppContext(StartupEventArgs eventArgs)
        {
            // Subscribed first, so OnApplicationExit runs whenever the Windows Forms application
            // exits after this point.
            Application.ApplicationExit += OnApplicationExit;
            try
            {
                LogHelper.LogInformation("Process running in {0} bit", (Environment.Is64BitProcess ? "64" : "32"));
                var commandLineRequestHandler = new CommandlineRequestHandler(eventArgs.CommandLine);
                // The startup command line is handled synchronously inside the constructor, before
                // control returns to SingleInstanceManager.OnStartup.
                commandLineRequestHandler.Process();
            }
            catch (System.IO.IOException ex)
            {
                System.Windows.Forms.MessageBox.Show("An error occurred while attempting to show the application." +
                    "The error is:" + ex.ToString());
                this.ExitThread();
            }
        }

        /// <summary>
        /// Called for each later launch that forwards a non-empty command line. Each call gets its
        /// own handler, so no parameters carry over between requests.
        /// </summary>
        public void Activate(ReadOnlyCollection<string> commandLine)
        {
            LogHelper.LogDebug("-- new command line message received");
            var commandLineRequestHandler = new CommandlineRequestHandler(commandLine);
            commandLineRequestHandler.Process();
        }

        private void OnApplicationExit(object sender, EventArgs e)
        {
            try
            {
                // The mutex is released first. Then the context thread ends and
                // Environment.Exit(0) terminates the process with exit code 0. Any exception along
                // the way is ignored.
                SingleInstanceManager.CheckForSingleInstance(true);
                ExitThread();
                Environment.Exit(0);
            }
            catch
            {
                //Do nothing
            }
        }

        private void OnFormClosing(object sender, CancelEventArgs e)
        {
        }
        private void OnFormClosed(object sender, EventArgs e)
        {
        }
    }
}
