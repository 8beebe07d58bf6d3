/*
 * Runs the agent as a single instance through the Visual Basic application model. The first launch
 * creates the AppContext, which processes its command line at once. Later launches deliver their
 * command lines to OnStartupNextInstance, which passes them to that same context. A static named
 * mutex, scoped to the Windows session, is taken at startup and released on shutdown.
 */
using DalvoZa.LogManagement;
using Microsoft.VisualBasic.ApplicationServices;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;

namespace Abacus.Remote.Console
{
    public class SingleInstanceManager : WindowsFormsApplicationBase
    {
        private ReadOnlyCollection<string> commandLine;
        private static Mutex mutex = null;
        AppContext appContext;

        public SingleInstanceManager()
        {
            // With this set, the base class forwards a later launch's command line to the running
            // instance instead of starting a second one.
            this.IsSingleInstance = true;
        }

        /// <summary>
        /// overriding On Startup method to always process the command line
        /// </summary>
        /// <param name="eventArgs"></param>
        /// <returns></returns>
        protected override bool OnStartup(StartupEventArgs eventArgs)
        {
            LogHelper.LogInformation($"Application invoked: OnStartup - CommandLine: {string.Join(" ", eventArgs.CommandLine)}");
            CheckForSingleInstance();
            commandLine = eventArgs.CommandLine;
            appContext = new AppContext(eventArgs);
            // Returning false tells the base class not to continue into its run. Run therefore
            // returns once the AppContext constructor has handled the startup command line.
            return false;
        }

        protected override void OnShutdown()
        {
            LogHelper.LogInformation("Application OnShutdown event executed");
            base.OnShutdown();
            CheckForSingleInstance(true);

        }

        /// <summary>
        /// overidde on start instance method to always process the command line
        /// </summary>
        /// <param name="eventArgs"></param>
        protected override void OnStartupNextInstance(StartupNextInstanceEventArgs eventArgs)
        {
            try
            {
                LogHelper.LogInformation($"Application invoked: OnStartupNextInstance - CommandLine: {string.Join(" ", eventArgs.CommandLine)}");
                base.OnStartupNextInstance(eventArgs);
                commandLine = eventArgs.CommandLine;
                // appContext is set only in OnStartup. An empty forwarded command line is ignored.
                if ((eventArgs.CommandLine != null) && (eventArgs.CommandLine.Count > 0))
                    appContext.Activate(eventArgs.CommandLine);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Exception occured in Program.OnStartupNextInstance");
            }
        }

        protected override bool OnUnhandledException(Microsoft.VisualBasic.ApplicationServices.UnhandledExceptionEventArgs e)
        {
            try
            {
                LogHelper.LogException(e.Exception, "Exception occured in Program.OnUnhandledException");
                return base.OnUnhandledException(e);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Exception occured in Program.OnUnhandledException");
                return false;
            }
        }

        internal static void CheckForSingleInstance(bool remove = false)
        {
            try
            {
                // A second call does nothing while a mutex is already held, so the process holds
                // at most one Mutex object.
                if (!remove && mutex == null)
                {
                    // The name carries the Global prefix and the current session id in braces.
                    // Session 2, for example, yields a name ending in "_2}", so each session gets
                    // its own mutex.
                    string mutexName = $@"Global\{{{$"_fentemex_abacusremoteagentconsole_{System.Diagnostics.Process.GetCurrentProcess().SessionId}"}}}";
                    bool created;
                    // The constructor asks for ownership. created is false when the name already
                    // existed, which is only logged and does not stop startup.
                    mutex = new Mutex(true, mutexName, out created);

                    if(created)
                        LogHelper.LogInformation("CheckForSingleInstance mutexname="+mutexName + " created successfully");
                    else
                        LogHelper.LogError("-- mutex already creaded --");
                }
                else if (remove && mutex != null)
                {
                    LogHelper.LogInformation("CheckForSingleInstance trying to destroy mutex");
                    // The handle is released and the field is cleared, so a later call can create
                    // the mutex again.
                    mutex.Close();
                    mutex.Dispose();
                    mutex = null;
                    LogHelper.LogInformation("CheckForSingleInstance mutex destroyed");
                }
            }
            catch (AbandonedMutexException ex)
            {
                // Only AbandonedMutexException is caught. Any other exception from creating or
                // closing the mutex reaches the caller.
                LogHelper.LogException(ex, "Exception occured in Program.CheckForSingleInstance");
            }
        }
    }
}
