using System;
using System.IO;
using Microsoft.Win32;

namespace DalvoZa.Common
{
    /// <summary>
    /// Reads the server settings kept as values under HKLM\SOFTWARE\Abacus
    /// (Constants.serverRegistryKeyPath). A missing key or value, or a registry error, gives an
    /// empty string (or the documented default); nothing here throws.
    /// </summary>
    public static class RegistrySettingsReader
    {
        /// <summary>Value names read by the helpers below (under the same key).</summary>
        private const string TempFolderValueName = "TempDirectory";
        private const string InstallDirValueName = "InstallPath";
        private const string DBConnectionStringValueName = "DBConnectionString";
        private const string SqlProviderValueName = "SqlProvider";

        /// <summary>
        /// The value's text, or an empty string when the key or the value is missing.
        /// </summary>
        public static string GetKeyValue(string keyName)
        {
            if (string.IsNullOrEmpty(keyName))
                return string.Empty;
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(Constants.serverRegistryKeyPath))
                {
                    object value = key == null ? null : key.GetValue(keyName);
                    return value == null ? string.Empty : value.ToString();
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The server temp folder, Constants.DefaultAbacusTempFolderPath when not set. Ends with a
        /// backslash so that callers can append sub-paths.
        /// </summary>
        public static string GetTempFolderPath()
        {
            string path = GetKeyValue(TempFolderValueName).Trim();
            if (path.Length == 0)
                path = Constants.DefaultAbacusTempFolderPath;
            return EndWithSeparator(path);
        }

        /// <summary>
        /// The install folder, this program's own folder when not set. Ends with a backslash so
        /// that callers can append sub-paths.
        /// </summary>
        public static string GetInstallDirPath()
        {
            string path = GetKeyValue(InstallDirValueName).Trim();
            if (path.Length == 0)
                path = AppDomain.CurrentDomain.BaseDirectory;
            return EndWithSeparator(path);
        }

        public static string GetDBConnectionString()
        {
            return GetKeyValue(DBConnectionStringValueName);
        }

        /// <summary>
        /// The OLE DB provider part of a SQL Server connection string; empty when not set (callers
        /// then use Constants.SQLDefaultProvider).
        /// </summary>
        public static string GetSqlProvider()
        {
            return GetKeyValue(SqlProviderValueName);
        }

        private static string EndWithSeparator(string path)
        {
            if (path.EndsWith(@"\") || path.EndsWith(Path.DirectorySeparatorChar.ToString()))
                return path;
            return path + @"\";
        }
    }
}
