// Stand-in for the maker's framework (Cyvaro.FrameWork), which can't be had: the trace logger, written on log4net.
// When the program has not configured log4net, it logs to <temp>/FenteMex/<process>.log.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using log4net;
using log4net.Appender;
using log4net.Layout;
using log4net.Repository.Hierarchy;

namespace Cyvaro.FrameWork.LogManagement
{
    public static class LogManager
    {
        private static readonly object Sync = new object();
        private static ILog _log;

        /// <summary>The file the trace goes to.</summary>
        public static string LogFileName
        {
            get
            {
                EnsureLogger();
                FileAppender appender = log4net.LogManager.GetRepository().GetAppenders().OfType<FileAppender>().FirstOrDefault();
                return appender == null ? string.Empty : appender.File;
            }
        }

        public static void Trace(string source, Exception ex, params object[] details)
        {
            Logger().Error(Join(source, details), ex);
        }

        public static void Trace(string source, TraceCategoryType category, params object[] messages)
        {
            string text = "[" + category + "] " + Join(source, messages);
            switch (category)
            {
                case TraceCategoryType.Error:
                case TraceCategoryType.ERROR:
                case TraceCategoryType.Exception:
                case TraceCategoryType.Critical:
                case TraceCategoryType.Fault:
                case TraceCategoryType.Problem:
                    Logger().Error(text);
                    break;
                case TraceCategoryType.Warning:
                    Logger().Warn(text);
                    break;
                case TraceCategoryType.Debug:
                    Logger().Debug(text);
                    break;
                default:
                    Logger().Info(text);
                    break;
            }
        }

        public static void TraceEx(string source, string message, params object[] more)
        {
            Logger().Debug(Join(source + ": " + message, more));
        }

        private static string Join(string source, object[] parts)
        {
            if (parts == null || parts.Length == 0)
                return source;
            return source + ": " + string.Join(" ", parts.Select(p => p == null ? "null" : p.ToString()));
        }

        private static ILog Logger()
        {
            EnsureLogger();
            return _log;
        }

        private static void EnsureLogger()
        {
            if (_log != null)
                return;
            lock (Sync)
            {
                if (_log != null)
                    return;
                if (!log4net.LogManager.GetRepository().Configured)
                {
                    string folder = Path.Combine(Path.GetTempPath(), "FenteMex");
                    Directory.CreateDirectory(folder);
                    PatternLayout layout = new PatternLayout("%date [%thread] %-5level %message%newline%exception");
                    layout.ActivateOptions();
                    RollingFileAppender appender = new RollingFileAppender
                    {
                        File = Path.Combine(folder, Process.GetCurrentProcess().ProcessName + ".log"),
                        AppendToFile = true,
                        MaximumFileSize = "5MB",
                        MaxSizeRollBackups = 5,
                        Layout = layout
                    };
                    appender.ActivateOptions();
                    log4net.Config.BasicConfigurator.Configure(appender);
                }
                _log = log4net.LogManager.GetLogger("Cyvaro.FrameWork");
            }
        }
    }
}
