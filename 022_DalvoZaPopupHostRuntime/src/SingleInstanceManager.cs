/*
 * Runs an App inside the Visual Basic single-instance application model. The first launch creates
 * and runs App from OnStartup. Later launches hand their command line to the running process,
 * which passes non-empty ones to App.Activate. Around this, a session-scoped named mutex is taken
 * at startup and released on shutdown through CheckForSingleInstance, whose static field keeps the
 * mutex between those two calls.
 */
namespace DalvoZa.Popup.Host.Runtime
{
    using DalvoZa.LogManagement;
    using Microsoft.VisualBasic.ApplicationServices;
    using System;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Threading;

    public class SingleInstanceManager : WindowsFormsApplicationBase
    {
        public SingleInstanceManager()
        {
            // Makes the base class route a second launch to OnStartupNextInstance in the running
            // process rather than starting a new one.
            IsSingleInstance = true;
        }

        private App application;
        private ReadOnlyCollection<string> commandLine;
        private static Mutex mutex;

        protected override bool OnStartup(StartupEventArgs eventArgs)
        {
            CheckForSingleInstance();
            this.commandLine = eventArgs.CommandLine;

            application = new App();

            application.Run();

            // App.Run blocks until the app ends, and returning false then stops the base class
            // from starting its own message loop.
            return false;
        }

        protected override void OnShutdown()
        {
            LogHelper.LogInformation("Application OnShutdown event executed");

            base.OnShutdown();

            // Releases the mutex only after base shutdown has run, by passing remove as true.
            CheckForSingleInstance(true);
        }

        protected override void OnStartupNextInstance(StartupNextInstanceEventArgs eventArgs)
        {
            try
            {
                LogHelper.LogInformation($"Application invoked: - CommandLine: {string.Join(" ", eventArgs.CommandLine)}");

                base.OnStartupNextInstance(eventArgs);

                // Launches with no arguments are logged but not forwarded to App.
                if (eventArgs.CommandLine != null && eventArgs.CommandLine.Count > 0)
                {
                    application.Activate(eventArgs.CommandLine);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, null);
            }
        }

        protected override bool OnUnhandledException(Microsoft.VisualBasic.ApplicationServices.UnhandledExceptionEventArgs e)
        {
            try
            {
                LogHelper.LogException(e.Exception, null);

                // If logging or the base handler throws, control falls through to return false.
                return base.OnUnhandledException(e);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, null);
            }

            return false;
        }

        internal static void CheckForSingleInstance(bool remove = false)
        {
            try
            {

                // Repeated create calls do nothing while the mutex is held, and remove does
                // nothing when no mutex exists.
                if (!remove && mutex == null)
                {
                    // cannot use local here - basically use session cid and the abacusruntime string
                    var appName = $"Global\\{{{"_fentemex_abacusruntime_" + Process.GetCurrentProcess().SessionId}}}";

                    bool createdNew;

                    // The mutex is requested with initial ownership, and the session id in the
                    // name gives each session its own mutex. When createdNew is false, the name
                    // already existed, and that case is only logged while the process keeps
                    // running.
                    mutex = new Mutex(true, appName, out createdNew);

                    if (createdNew)
                    {
                        LogHelper.LogInformation($"CheckForSingleInstance mutexname={appName} created successfully");
                    }
                    else
                    {
                        LogHelper.LogError($"-- mutex already creaded --");
                    }

                }
                else if (remove && mutex != null)
                {
                    LogHelper.LogInformation($"CheckForSingleInstance trying to destroy mutex");

                    mutex.Close();
                    mutex.Dispose();
                    mutex = null;

                    LogHelper.LogInformation($"CheckForSingleInstance mutex destroyed");
                }
            }
            catch (AbandonedMutexException ex)
            {
                // Only AbandonedMutexException is caught here, so any other exception reaches the
                // caller.
                LogHelper.LogException(ex, null);
            }
        }
    }
}
