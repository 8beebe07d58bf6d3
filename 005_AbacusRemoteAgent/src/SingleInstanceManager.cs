/*
 * Runs the remote agent as a single-instance Windows Forms app through the Visual Basic
 * application framework. The first launch records its start time, takes a per-session named mutex
 * and then blocks in a message loop on an AppContext built from its startup arguments. Later
 * launches are routed into the running process, which passes their non-empty command lines to that
 * context, or exits if it has run more than 30 minutes. Shutdown releases the mutex.
 */
using System;
using System.Linq;
using Microsoft.VisualBasic.ApplicationServices;
using System.Windows.Forms;
using DalvoZa.LogManagement;

namespace Abacus.RemoteAgent
{
    public class SingleInstanceManager : WindowsFormsApplicationBase
    {
        private System.Collections.ObjectModel.ReadOnlyCollection<string> commandLine ;
        private static System.Threading.Mutex mutex;
        private AppContext appContext;
        /// <summary>
        /// Set once in OnStartup and compared on each later launch to decide whether the process
        /// has run too long.
        /// </summary>
        private static DateTime startedAt;
        public SingleInstanceManager()
        {
            // Makes the framework hand later launches to the running instance through
            // OnStartupNextInstance.
            this.IsSingleInstance = true;
        }
        protected override bool OnStartup(StartupEventArgs eventArgs)
        {
            LogHelper.LogInformation(string.Format("Application invoked: OnStartup - CommandLine: {0}", string.Join(" ", eventArgs.CommandLine)));
            SingleInstanceManager.startedAt = DateTime.Now;
            SingleInstanceManager.CheckForSingleInstance();
            this.commandLine = eventArgs.CommandLine;
            this.appContext = new AppContext(eventArgs);
            // Blocks until the context ends its message loop; returning false afterwards keeps the
            // base framework from running its own main form.
            Application.Run(this.appContext);
            return false;
        }
        protected override void OnShutdown()
        {
            LogHelper.LogInformation("Application OnShutdown event executed");
            // The mutex is released only after the base shutdown work has run.
            base.OnShutdown();
            SingleInstanceManager.CheckForSingleInstance(true);
        }
        protected override void OnStartupNextInstance(StartupNextInstanceEventArgs eventArgs)
        {
            try
            {
                LogHelper.LogInformation(string.Format("Application invoked: OnStartupNextInstance - CommandLine: {0}", string.Join(" ", eventArgs.CommandLine)));
                base.OnStartupNextInstance(eventArgs);
                // Example: if the first launch was 31 minutes ago, this launch ends the whole
                // process with exit code 99; at 29 minutes it is handled normally.
                if (startedAt.AddMinutes(30) < DateTime.Now)
                {
                    LogHelper.LogInformation("***The remote agent is running for along time.Seems it is stuck. Kill it.**** ");
                    Environment.Exit(99); 
                }
                this.commandLine = eventArgs.CommandLine;
                // Null or empty command lines are logged but not passed to the context.
                if (eventArgs.CommandLine != null && eventArgs.CommandLine.Count > 0)
                    this.appContext.Activate(eventArgs.CommandLine);
            }
            catch (Exception ex)
            {

                // Exceptions from forwarding are logged and not rethrown.
                LogHelper.LogException(ex, "Exception occured in Program.OnStartupNextInstance");
            }

        }
        protected override bool OnUnhandledException(Microsoft.VisualBasic.ApplicationServices.UnhandledExceptionEventArgs e)
        {
            try
            {
                LogHelper.LogException(e.Exception, "Exception occured in Program.OnUnhandledException");
                // If logging or the base handler throws, the catch below returns false instead.
                return base.OnUnhandledException(e);
            }
            catch (Exception ex)
            {
                //swallow excepion
                LogHelper.LogException(ex, "Exception occured in Program.OnUnhandledException");
                return false;
            }
        }

        /// <summary>
        /// With remove false it creates the mutex once; with remove true it closes and clears it;
        /// any other combination does nothing.
        /// </summary>
        internal static void CheckForSingleInstance(bool remove = false)
        {
            try
            {
                if (!remove && SingleInstanceManager.mutex == null)
                {

                    // The session id in the name gives each Windows session its own mutex in the
                    // Global namespace.
                    var mutexName = $@"Global\{{{string.Format("_fentemex_abacusremoteagent_{0}", System.Diagnostics.Process.GetCurrentProcess().SessionId)}}}";

                    bool mutexCreated;
                    // The thread owns the mutex only when mutexCreated comes back true; otherwise
                    // another holder exists and only an error is logged.
                    SingleInstanceManager.mutex = new System.Threading.Mutex(true, mutexName, out mutexCreated);
                    if (mutexCreated)
                        LogHelper.LogInformation("CheckForSingleInstance mutexname=" + mutexName + " created successfully");
                    else
                    {
                        LogHelper.LogError("-- mutex already creaded --");

                    }
                }
                else if (remove && SingleInstanceManager.mutex != null)
                {
                    LogHelper.LogInformation("CheckForSingleInstance trying to destroy mutex");
                    mutex.Close();
                    mutex.Dispose();
                    // Clearing the field lets a later call with remove false create the mutex
                    // again.
                    SingleInstanceManager.mutex = null;
                    LogHelper.LogInformation("CheckForSingleInstance mutex destroyed");
                }
            }
            catch (System.Threading.AbandonedMutexException ex)
            {

                // Only AbandonedMutexException is caught; any other exception from creating or
                // closing the mutex reaches the caller.
                LogHelper.LogException(ex, "Exception occured in Program.CheckForSingleInstance");
            }

        }
        
    }
}
