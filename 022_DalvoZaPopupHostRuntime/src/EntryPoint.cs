/*
 * Process entry point: configures logging first and registers last-chance exception loggers for
 * the AppDomain and for Windows Forms UI threads. It then hands the arguments to
 * SingleInstanceManager.Run and logs any exception that escapes before Main returns.
 */
using DalvoZa.Business.Entity.WM;
using DalvoZa.Common;
using DalvoZa.LogManagement;
using DalvoZa.Popup.Data;
using log4net;
using log4net.Config;
using System;
using System.AddIn;
using System.Runtime;
using System.Windows.Forms;

namespace DalvoZa.Popup.Host.Runtime
{
    public class EntryPoint
    {
        /// <summary>
        /// STAThread is required by the WPF and Windows Forms UI this process hosts.
        /// MultiDomainHost lets strong-named assemblies be shared across AppDomains.
        /// </summary>
        [STAThread]
        [LoaderOptimization(LoaderOptimization.MultiDomainHost)]
        public static void Main(string[] args)
        {
            App.InitLogFile();

            AppDomain.CurrentDomain.UnhandledException += AppDomain_UnhandledException;
            System.Windows.Forms.Application.ThreadException += Application_ThreadException;
            // CatchException routes Windows Forms UI-thread exceptions to the ThreadException
            // handler instead of the default error dialog.
            System.Windows.Forms.Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

            var singleInstanceManager = new SingleInstanceManager();
            try
            {
                singleInstanceManager.Run(args);
            }
            catch (Exception e)
            {
                LogHelper.LogException(e, null);
            }
        }

        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            LogHelper.LogException(e.Exception, null);
        }


        private static void AppDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            LogHelper.LogError("AppDomain.UnhandledException" + sender.GetType().ToString() + "=>" + ((Exception)e.ExceptionObject).ToString());
        }
    }
}
