/*
 * Installs logging handlers for unhandled exceptions on the AppDomain and on Windows Forms
 * threads, then hands the command-line arguments to a single-instance manager that runs the
 * application; exceptions thrown out of it are logged and Main returns.
 */
using System;
using System.Threading;
using Cyvaro.FrameWork.LogManagement;
using System.Windows.Forms;

namespace DalvoZa.Popup.Application
{
    /// <summary>
    /// This is the entry point
    /// </summary>
    public class EntryPoint
    {
        /// <summary>
        /// main entey point
        /// </summary>
        /// <param name="args"></param>
        [STAThread]
        public static void Main(string[] args)
        {
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(AppDomain_UnhandledException);

            // With CatchException, exceptions escaping a Windows Forms message loop go to
            // Application_ThreadException and that thread keeps running; the mode can only be set
            // before any window is created, so it is set at the start of Main.
            System.Windows.Forms.Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            System.Windows.Forms.Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

            SingleInstanceManager manager = new SingleInstanceManager();

            try
            {
                manager.Run(args);
            }
            catch (Exception ex)
            {
                LogManager.Trace("EntryPoint.Main - Uncaught exception", TraceCategoryType.Error, new string[] { ex.ToString() });
            }
        }

        /// <summary>
        /// handle handled exceptions
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            LogManager.Trace("Application.ThreadException", TraceCategoryType.Error, new string[] { sender.GetType().ToString() + "=>" + e.Exception.ToString() });
        }

        /// <summary>
        /// Handle unhandled exception
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void AppDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Logging here does not keep the process alive; for a terminating exception the
            // runtime still ends it after this handler.
            LogManager.Trace("AppDomain.UnhandledException", TraceCategoryType.Error, new string[] { sender.GetType().ToString() + "=>" + ((Exception)e.ExceptionObject).ToString() });
        }
    }
}
