/*
 * Hosts the WPF application for the popup runtime. InitLogFile prepares the per-user log folder
 * and log4net before anything else logs. OnStartup starts the shared Program.Instance and, when
 * there are command-line arguments, passes them to Activate after a delay. Activate hands them to
 * a CommandlineRequestHandler. Normal exit and an unhandled dispatcher exception both stop
 * Program.Instance, call SingleInstanceManager.CheckForSingleInstance(true) and end the process
 * with exit code 0.
 */
using DalvoZa.Business.Entity.WM;
using DalvoZa.Common;
using DalvoZa.LogManagement;
using DalvoZa.Popup.Data;
using log4net;
using log4net.Config;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace DalvoZa.Popup.Host.Runtime
{
    public class App : Application
    {
        public static void InitLogFile()
        {
            string logPath = LogFilePath();
            // create the target directory if it doesnt exist
            if (!System.IO.Directory.Exists(logPath))
            {
                System.IO.Directory.CreateDirectory(logPath);
            }

            // Both properties are set before the configuration below is loaded, so the config file
            // can refer to them when it builds its appenders. The folder is the current user's
            // temp path plus FenteMex, as built by LogFilePath.
            log4net.GlobalContext.Properties["LogPath"] = logPath;
            log4net.GlobalContext.Properties["LogFileName"] = "Abacus.Popup";

            // The config file is looked up beside the entry assembly, not in the working
            // directory. ConfigureAndWatch also reloads it whenever the file changes.
            var logfile = new System.IO.FileInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "log4net.config"));
            XmlConfigurator.ConfigureAndWatch(logfile);

            LogHelper.LogInformation("-----------------------------------------------------------------------------------------");

            // Failures while gathering these details are swallowed, so diagnostic logging can
            // never stop startup.
            try
            {
                LogHelper.LogInformation("Runtime host started at {0}, AppDomainID : {1}, Application Identity : {2}, Exe Path: {3}",
                DateTime.Now.ToShortTimeString(), AppDomain.CurrentDomain?.Id, AppDomain.CurrentDomain?.ApplicationIdentity, Assembly.GetExecutingAssembly()?.Location);
                LogHelper.LogInformation("Runtime host version - {0}", Assembly.GetEntryAssembly().GetName().Version);
            }
            catch { }

            LogHelper.LogInformation("-----------------------------------------------------------------------------------------");
        }

        /// <summary>
        /// Log file path
        /// </summary>
        /// <returns></returns>
        public static string LogFilePath()
        {
            return Path.Combine(WinUtility.GetTempPathForCurrentUser(), "FenteMex");
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            Application.Current.DispatcherUnhandledException += Current_DispatcherUnhandledException;
            DispatcherUnhandledException += App_DispatcherUnhandledException;



            Program.Instance.StartApplication();

            if (e.Args.Length > 0)
            {
                // Arguments are processed on a thread-pool task after a fixed 10-second wait, so
                // Activate runs off the UI thread and OnStartup returns at once.
                Task.Factory.StartNew(() =>
                                        {
                                            //Let the startup process complete
                                            Thread.Sleep(10000);
                                            Activate(new ReadOnlyCollection<string>(e.Args.ToList()));
                                        });
            }
        }

        /// <summary>
        /// Builds a handler from the given arguments and processes it synchronously on the calling
        /// thread.
        /// </summary>
        public void Activate(ReadOnlyCollection<string> commandLine)
        {
            LogHelper.LogDebug("-- new command line message received");

            CommandlineRequestHandler handler = new CommandlineRequestHandler(commandLine);
            handler.Process();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            LogHelper.LogInformation("Application OnExit event executed");
            // Stops the shared runtime before base cleanup. Environment.Exit(0) then ends the
            // process even if other threads, such as a pending Activate task, are still running.
            Program.Instance.StopApplication();
            SingleInstanceManager.CheckForSingleInstance(true);
            base.OnExit(e);
            Shutdown();
            Environment.Exit(0);
        }

        private void Current_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            LogHelper.LogInformation("App.Startup.Current_DispatcherUnhandledException");

            // Marking the exception handled suppresses WPF's default crash. The handler then takes
            // the same stop, single-instance and exit path as OnExit, so a UI exception ends the
            // process with code 0.
            e.Handled = true;

            LogHelper.LogInformation("App.Startup.Current_DispatcherUnhandledException : Shutdown application");

            Program.Instance.StopApplication();
            SingleInstanceManager.CheckForSingleInstance(true);
            Shutdown();
            Environment.Exit(0);
        }


        private void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            LogHelper.LogInformation("App.Startup.App_DispatcherUnhandledException");
            e.Handled = true;
        }
    }
}
