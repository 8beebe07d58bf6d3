using System;
using log4net;

namespace DalvoZa.LogManagement
{
    /// <summary>
    /// The log4net facade that the programs write through. Each program configures log4net from the
    /// log4net.config beside its exe (LogPath and LogFileName set as global properties) before the
    /// first call. A message without arguments is logged as it is; a bad format string still logs.
    /// </summary>
    public static class LogHelper
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(LogHelper));

        public static void LogException(Exception ex)
        {
            Log.Error(ex?.Message, ex);
        }

        public static void LogException(Exception ex, string format, params object[] args)
        {
            Log.Error(Format(format, args), ex);
        }

        public static void LogError(Exception ex)
        {
            Log.Error(ex?.Message, ex);
        }

        public static void LogError(string format, params object[] args)
        {
            Log.Error(Format(format, args));
        }

        public static void LogInformation(string format, params object[] args)
        {
            Log.Info(Format(format, args));
        }

        public static void LogDebug(string format, params object[] args)
        {
            Log.Debug(Format(format, args));
        }

        private static string Format(string format, object[] args)
        {
            if (format == null || args == null || args.Length == 0)
                return format;
            try
            {
                return string.Format(format, args);
            }
            catch (FormatException)
            {
                return format + " " + string.Join(", ", args);
            }
        }
    }
}
