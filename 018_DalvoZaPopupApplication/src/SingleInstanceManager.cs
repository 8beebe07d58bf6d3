/*
 * Keeps the popup application to one running copy and hosts it on the Visual Basic application
 * framework. On first launch, OnStartup takes a per-session named mutex, logs, stores the command
 * line and runs the App object. Later launches arrive in OnStartupNextInstance, which passes their
 * arguments to App.Activate. OnShutdown releases the mutex through the same static helper.
 */
using Microsoft.VisualBasic.ApplicationServices;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using Cyvaro.FrameWork.LogManagement;
using DalvoZa.Common;
using Cyvaro.FrameWork;

namespace DalvoZa.Popup.Application
{
    public class SingleInstanceManager : WindowsFormsApplicationBase
    {
        #region -- Fields & Properties --
        private global::DalvoZa.Popup.Application.App application;
        private ReadOnlyCollection<string> commandLine;

        private static Mutex mutex;
        #endregion

        #region -- Constructors --
        public SingleInstanceManager()
        {
            // Tells the framework to send later launches to OnStartupNextInstance.
            this.IsSingleInstance = true;
        }
        #endregion

        #region -- Custom Methods --
        protected override bool OnStartup(StartupEventArgs eventArgs)
        {
            // The mutex is taken before the App runs.
            CheckForSingleInstance();

            LogManager.Trace("Application started: " + DateTime.Now.ToString(Common.URI.DATE_FORMAT),  TraceCategoryType.Info);

            //save commandline
            commandLine = eventArgs.CommandLine;

            //create Application
            application = new global::DalvoZa.Popup.Application.App();
            application.Run();

            // Returning false stops the base class from continuing its own startup.
            return false;
        }

        protected override void OnShutdown()
        {
            base.OnShutdown();

            // Runs after base shutdown so the mutex is held until the end.
            CheckForSingleInstance(true);
        }

        protected override void OnStartupNextInstance(StartupNextInstanceEventArgs eventArgs)
        {
            try
            {
                LogManager.Trace(string.Format("Application invoked: {0} - CommandLine: {1}",
                    DateTime.Now.ToString(Common.URI.DATE_FORMAT),string.Join(" ",eventArgs.CommandLine)),  TraceCategoryType.Info);

                base.OnStartupNextInstance(eventArgs);
                // Errors here are logged and swallowed so the running instance keeps going.
                application.Activate(eventArgs.CommandLine);
            }
            catch (Exception ex)
            {
                LogManager.Trace("OnStartupNextInstance: ", TraceCategoryType.Error, ex.ToString());
            }
        }

        protected override bool OnUnhandledException(Microsoft.VisualBasic.ApplicationServices.UnhandledExceptionEventArgs e)
        {
            try
            {
                LogManager.Trace("OnUnhandledException: ", TraceCategoryType.Error, e.Exception.ToString());
                return base.OnUnhandledException(e);
            }
            catch (Exception ex)
            {
                LogManager.Trace("OnUnhandledException: ", TraceCategoryType.Error, ex.ToString());
                // If logging or the base call throws, the exception is reported as unhandled.
                return false;
            }
        }

        internal static void CheckForSingleInstance(bool remove = false)
        {
            try
            {
                if (!remove && mutex == null)
                {
                    // The session ID in the name gives each user session its own mutex.
                    string mutexName = string.Format(ObmeTro.CLIENT_MUTEX_NAME_FORMAT, WinOSHelper.GetCurrentUserSessionID());
                    bool createdNew = false;
                    // Requests initial ownership; createdNew is only logged.
                    mutex = new Mutex(true, mutexName, out createdNew);

                    LogManager.Trace("CheckForSingleInstance", TraceCategoryType.Info, "mutexname=" + mutexName + ", created=" + createdNew.ToString());
                }
                else if (remove && mutex != null)
                {
                    mutex.Close();
                    mutex.Dispose();
                    // Clearing the field lets a later call without remove create a fresh mutex.
                    mutex = null;
                }
            }
            catch (AbandonedMutexException e)
            {
                // Only this exception type is caught; others reach the caller.
                LogManager.Trace("CheckForSingleInstance", e);
            }
        }
        #endregion
    }
}
