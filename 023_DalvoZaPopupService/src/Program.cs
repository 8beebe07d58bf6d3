namespace DalvoZa.Popup.Service
{
    using System;
    using System.ServiceProcess;
    using System.Diagnostics;
    using System.Reflection;
    using DalvoZa.LogManagement;
    using System.IO;
    using log4net.Config;
    using log4net;
    using System.Security.Principal;

    static class Program
    {
        public static string APPLICATION_LOG_FILENAME = "Abacus.Agent.Service";
        public static bool DebugMode = false;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            try
            {
                // Registered before logging is configured, so that early failures are still
                // reported.
                AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
                DalvoZa.LogManagement.LogHelper.LogDebug("Service Application -> Main invoked");
                InitLogFile();
                DalvoZa.LogManagement.LogHelper.LogDebug("Service Application -> Log file initiated");
                if (args != null && args.Length > 0)
                {
                    foreach (string arg in args)
                    {
                        // Arguments are matched case-insensitively. Install and uninstall return
                        // without running the service, and -dev only sets DebugMode.
                        if (string.Compare(arg, "-install", true) == 0)
                        {
                            DalvoZa.LogManagement.LogHelper.LogDebug("Service Application -> -install");
                            InstallUtil.Install();
                            return;
                        }
                        else if (string.Compare(arg, "-uninstall", true) == 0)
                        {
                            DalvoZa.LogManagement.LogHelper.LogDebug("Service Application -> -uninstall");
                            InstallUtil.Uninstall();
                            return;
                        }
                        else if (string.Compare(arg, "-dev", true) == 0)
                            DebugMode = true;
                    }
                }
                DalvoZa.LogManagement.LogHelper.LogDebug("Starting application");
                ServiceApplication.Instance.RunApplication();
              }
            catch (Exception Le_Excep)
            {
                WriteEventLog(Le_Excep);
            }
        }




        /// <summary>
        /// To Initialize Log file
        /// </summary>
        public static void InitLogFile()
        {
            var logFilepath = LogFilePath();
            if (!Directory.Exists(logFilepath))
            {
                Directory.CreateDirectory(logFilepath);
            }
            ((log4net.Util.ContextPropertiesBase)GlobalContext.Properties)["LogPath"] = logFilepath;
            ((log4net.Util.ContextPropertiesBase)GlobalContext.Properties)["LogFileName"] = APPLICATION_LOG_FILENAME;
            // The configuration is read from the exe directory, not the working directory, which
            // is System32 for a service. ConfigureAndWatch reloads it whenever the file changes.
            XmlConfigurator.ConfigureAndWatch(new System.IO.FileInfo(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "log4net.config")));
            DalvoZa.LogManagement.LogHelper.LogInformation(@"-----------------------------------------------------------------------------------------");
            try
            {
                DalvoZa.LogManagement.LogHelper.LogInformation("Service application started at {0}, AppDomainID : {1}, Application Identity : {2}, Exe Path: {3}",
                  DateTime.Now.ToShortTimeString(), AppDomain.CurrentDomain?.Id, AppDomain.CurrentDomain?.ApplicationIdentity, System.Reflection.Assembly.GetExecutingAssembly()?.Location);
            }
            catch
            { }
            DalvoZa.LogManagement.LogHelper.LogInformation(@"-----------------------------------------------------------------------------------------");
        }
           
        public static string LogFilePath()
        {
            // Logs go to a "FenteMex" folder under the current user's temp path, which for a
            // service is the temp path of the service account.
            return Path.Combine(DalvoZa.Common.WinUtility.GetTempPathForCurrentUser(),"FenteMex");
        }
          


        /// <summary>
        /// Writes Evet log Messages
        /// </summary>
        /// <param name="ex"></param>
        public static void WriteEventLog(Exception ex)
        {
          
    
            // Writing requires the source "Abacus.Agent.Service" to be registered, or to be
            // creatable by this account. The inner exceptions are written one entry each,
            // outermost first.
            using (EventLog eventLog = new EventLog("Application"))
            {
               
                 eventLog.Source = "Abacus.Agent.Service";
                do
                {
                    eventLog.WriteEntry(ex.Message, EventLogEntryType.Error, 101, (short)1);
                    ex = ex.InnerException;
                }
                while (ex != null);
            }  
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            DalvoZa.LogManagement.LogHelper.LogException((Exception)e.ExceptionObject, "Popup AgentService : CurrentDomain_UnhandledException");
        }
    }
}
