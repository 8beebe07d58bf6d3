/*
 * Static helpers for the service API: reading settings from the HKLM SOFTWARE\Abacus registry key
 * (in the view that matches the process bitness), from AppSettings and from ServerSettingsReader;
 * logging wrappers that prefix messages with task and account ids; and a file-based store for
 * failed activities. That store is written by DumpFailedActivity and drained by
 * ReadDumpedActivitiesAndDeleteFile. Both build the same path under the temp folder's
 * FailedActivities directory and hold fileDumpThreadLock around file access, so appends and the
 * read-then-delete do not interleave within the process. Most settings wrappers rethrow exceptions
 * unchanged, while the logging and dump methods catch and log them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml.Serialization;
using DalvoZa.Business.Entity;
using DalvoZa.Business.Entity.TR;
using DalvoZa.Common;
using DalvoZa.LogManagement;
using Microsoft.Win32;
using Abacus.Cache.Entity;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Configuration;
using DalvoZa.Business.Entity.AM;
using Newtonsoft.Json;

namespace Abacus.ServiceApi.Helpers
{
    public sealed class ApiCommonHelper
    {
        /// <summary>
        /// Shared by the append in DumpFailedActivity and the read-and-delete in
        /// ReadDumpedActivitiesAndDeleteFile.
        /// </summary>
        private static readonly object fileDumpThreadLock = new object();

        /// <summary>
        /// Gets Local Key from LocalHost
        /// </summary>
        private static RegistryKey LocalKey
        {
            get
            {

                // A 64-bit process on a 64-bit OS reads the 64-bit view; a 32-bit process or a
                // 32-bit OS reads the 32-bit view. The same choice is repeated in the tracking
                // methods below.
                if (Environment.Is64BitOperatingSystem && Environment.Is64BitProcess)
                {
                    return RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                }
                else
                {
                    return RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                }

            }
        }

        /// <summary>
        /// To get the Registry Data
        /// </summary>
        /// <typeparam name="T">Converts the registry retrieved data to a particular data type</typeparam>
        /// <param name="Key">Key of the entry in the registry</param>
        /// <param name="Default">Default data to be retrieved when nothing is there in the registry entry</param>
        /// <returns>the content of the registry entry</returns>
        private static T ReadValue<T>(string Key, T Default)
        {
            T ret = Default;
            try
            {
                // A new base key is opened on each LocalKey access, including a second time when
                // building the error message below.
                RegistryKey rk = LocalKey.OpenSubKey("SOFTWARE\\Abacus");
                if (rk != null)
                {
                    // GetValue returns Default when the value name is absent under
                    // SOFTWARE\Abacus. The cast then requires the stored registry type to match T;
                    // for example, a DWORD read as string throws InvalidCastException.
                    object o = rk.GetValue(Key, Default);
                    if (o != null) ret = (T)o;
                    rk.Close();
                }
                else
                {
                    // A missing SOFTWARE\Abacus key throws instead of returning Default, so
                    // Default only applies when the key exists but the value does not.
                    throw new KeyNotFoundException(String.Format("Failed to read registry key:{0}\\{1}\\{2}!", LocalKey.AsString(), "SOFTWARE\\Abacus", Key));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// returns the value for the key in webconfig of API
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetWebApiConfigValueByKey(string key)
        {
            // AppSettings returns null for a key that is not configured.
            try { return ConfigurationManager.AppSettings[key]; }
            catch { throw; }
        }

        /// <summary>
        /// Returns true whenever the Abacus Tracking subkey exists, even if ServerAddress is
        /// missing, in which case the ref argument is set to an empty string. When the subkey is
        /// absent, the ref argument is left unchanged.
        /// </summary>
        public static bool IsTrackingConfiguredInRegistry(ref string trackingServerIp)
        {
            try
            {
                bool _isConfigured = false;
                RegistryKey Key = null;
                RegistryKey ServerPathRegistryKey = null;

                if (Environment.Is64BitOperatingSystem && Environment.Is64BitProcess)
                {
                    Key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                }
                else
                {
                    Key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                }

                if (Key != null)
                {
                    ServerPathRegistryKey = Key.OpenSubKey("SOFTWARE\\Abacus\\Abacus Tracking");

                    if (ServerPathRegistryKey != null)
                    {
                        _isConfigured = true;
                        trackingServerIp = ServerPathRegistryKey.GetValue("ServerAddress", string.Empty).ToString();
                    }
                }

                return _isConfigured;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns an empty string when the Abacus Tracking subkey or its TempDirectory value is
        /// missing.
        /// </summary>
        public static string GetTrackLogPathFromRegistry()
        {
            string trackLogPath = string.Empty;
            try
            {
                RegistryKey Key = null;
                RegistryKey ServerPathRegistryKey = null;

                if (Environment.Is64BitOperatingSystem && Environment.Is64BitProcess)
                {
                    Key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                }
                else
                {
                    Key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                }

                if (Key != null)
                {
                    ServerPathRegistryKey = Key.OpenSubKey("SOFTWARE\\Abacus\\Abacus Tracking");

                    if (ServerPathRegistryKey != null)
                    {
                        trackLogPath = ServerPathRegistryKey.GetValue("TempDirectory", string.Empty).ToString();
                    }
                }

                return trackLogPath;
            }
            catch
            {
                throw;
            }
        }

        public static string MainServerURL()
        {
            try
            {
                return ServerSettingsReader.Instance.GetMainServerURL("AbacusWebServices/");
            }
            catch
            {
                throw;
            }
        }

        public static bool StopPullCacheFromMainServer() 
        {
            try
            {
                return ServerSettingsReader.Instance.StopPullCacheFromMainServer;
            }
            catch
            {
                throw;
            }
        }

        public static string SelfServerURL()
        {
            try
            {
                return ServerSettingsReader.Instance.GetServerURL("AbacusWebServices/", "localhost");
            }
            catch
            {
                throw;
            }
        }

        public static bool IsAgentServerMode()
        {
            try
            {
                string agentServerFlagConfigValue = GetWebApiConfigValueByKey("AgentServerFlag");
                // Enabled only by a non-empty value that AsInt turns into a number above zero; for
                // example "1" gives true, and "0" or a missing key gives false.
                if (!String.IsNullOrEmpty(agentServerFlagConfigValue) && agentServerFlagConfigValue.AsInt() > 0)
                    return true;
                return false;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// To get the registry entry content of abacus key specified
        /// </summary>
        /// <param name="regName">Enter the name of Abacus Key Entry</param>
        /// <returns>Returns the content of the registry key specified</returns>
        public static string GetRegistryValue(string regName)
        {
            try
            {
                return Convert.ToString(ReadValue<string>(regName, string.Empty));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// To Check if the server is Main mode or not
        /// </summary>
        /// <returns>Returns True if Main mode or False if Print mode or Central Mode</returns>
        public static bool IsMainServerMode()
        {
            try
            {
                // This and IsPrintServerMode are the two sides of the same IsSatelliteMode flag,
                // so exactly one of them is true.
                return !ServerSettingsReader.Instance.IsSatelliteMode;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// To Check if the server is Print mode or Central Mode
        /// </summary>
        /// <returns>Returns True if Print mode or Central Mode or False if Main mode</returns>
        public static bool IsPrintServerMode()
        {
            try
            {
                return ServerSettingsReader.Instance.IsSatelliteMode;
            }
            catch
            {
                throw;
            }
        }

        public static bool UsePrinterAddress()
        {
            try
            {
                return ServerSettingsReader.Instance.UsePrinterAddress;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// To get the registry entry HttpTimeOutInSec for all server http calls.
        /// </summary>
        public static int HttpTimeOutInSec()
        {
            try
            {
                // The string default "2" is used only when the key exists without this value; if
                // SOFTWARE\Abacus is missing, ReadValue throws.
                return ReadValue<string>("HttpTimeOutInSec", "2").AsInt();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// A public static flag with no locking, shared by every caller in the process; the
        /// property below reads and writes this same field.
        /// </summary>
        public static bool _mainServerNotFound = false;
        public static bool IsMainServerNotFound
        {
            get { return _mainServerNotFound; }
            set { _mainServerNotFound = value; }
        }

        public static bool IsCentralServerMode()
        {
            try
            {
                // Returns a constant false, so the logging methods below never add the Account Id
                // prefix.
                return false;
            }
            catch
            {
                throw;
            }
        }

        public static bool IsProcessInMainServer()
        {
            try
            {
                // This and IsProcessInPrintServer both return a constant true.
                return true;
            }
            catch
            {
                throw;
            }
        }

        public static bool IsProcessInPrintServer()
        {
            try
            {
                return true;
            }
            catch
            {
                throw;
            }
        }

        public static string GetLocalIPAddress()
        {
            try
            {
                // Returns the first IPv4 address in the host's DNS entry, skipping IPv6 entries;
                // if there is none, the exception below is rethrown to the caller.
                var host = Dns.GetHostEntry(Dns.GetHostName());
                foreach (var ip in host.AddressList)
                {
                    if (ip.AddressFamily == AddressFamily.InterNetwork)
                        return ip.ToString();
                }
                throw new Exception("Local IP Address Not Found!");
            }
            catch
            {
                throw;
            }
        }

        public static void ReplaceCacheFile(string filePath, dynamic cache) 
        {
            try
            {
                // The byte conversion happens before any directory or file work, so if it throws,
                // nothing is written.
                byte[] cacheBytes = DeflateHandler.ConvertToCompressedByte(cache);

                string fileDirPath = Path.GetDirectoryName(filePath);
                // The directory is created first because WriteAllBytes does not create missing
                // folders; WriteAllBytes then replaces any existing file completely.
                if (!Directory.Exists(fileDirPath))
                    Directory.CreateDirectory(fileDirPath);

                File.WriteAllBytes(filePath, cacheBytes);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Log information in service api logs
        /// </summary>
        /// <param name="logMsg">log message text</param>
        public static void ApiLogInformation(string logMsg, LogFields logFields)
        {
            try
            {
                string prefixMsg = string.Empty;
                if (logFields != null)
                {
                    // With a task id set and IsCentralServerMode false, a message "x" is logged as
                    // "[Task Id: <guid>] x". An empty Guid counts as not set. The same prefix
                    // rules are used in ApiLogError and ApiLogException.
                    if (logFields.AccountId.HasValue && logFields.AccountId.Value != Guid.Empty && IsCentralServerMode())
                        prefixMsg = string.Format("[Account Id: {0}] ", logFields.AccountId.Value);

                    if (logFields.TaskId.HasValue && logFields.TaskId.Value != Guid.Empty)
                        prefixMsg += string.Format("[Task Id: {0}] ", logFields.TaskId.Value);
                }

                LogHelper.LogInformation(prefixMsg + logMsg);
            }
            catch (Exception ex)
            {
                // A failure while building or writing the log entry is itself logged as an
                // exception instead of reaching the caller.
                LogHelper.LogException(ex, "Failed to log information. Error - " + ex.ToString());
            }
        }

        /// <summary>
        /// Log error in service api logs
        /// </summary>
        /// <param name="logMsg">log message text</param>
        public static void ApiLogError(string logMsg, LogFields logFields)
        {
            try
            {
                string prefixMsg = string.Empty;
                if (logFields != null)
                {
                    if (logFields.AccountId.HasValue && logFields.AccountId.Value != Guid.Empty && IsCentralServerMode())
                        prefixMsg = string.Format("[Account Id: {0}] ", logFields.AccountId.Value);

                    if (logFields.TaskId.HasValue && logFields.TaskId.Value != Guid.Empty)
                        prefixMsg += string.Format("[Task Id: {0}] ", logFields.TaskId.Value);
                }

                LogHelper.LogError(prefixMsg + logMsg);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Failed to log error. Error - " + ex.ToString());
            }
        }

        /// <summary>
        /// Log error in service api logs
        /// </summary>
        /// <param name="logMsg">log message text</param>
        public static void ApiLogException(Exception ex, string logMsg, LogFields logFields)
        {
            try
            {
                string prefixMsg = string.Empty;
                if (logFields != null)
                {
                    if (logFields.AccountId.HasValue && logFields.AccountId.Value != Guid.Empty && IsCentralServerMode())
                        prefixMsg = string.Format("[Account Id: {0}] ", logFields.AccountId.Value);

                    if (logFields.TaskId.HasValue && logFields.TaskId.Value != Guid.Empty)
                        prefixMsg += string.Format("[Task Id: {0}] ", logFields.TaskId.Value);
                }

                LogHelper.LogException(ex, prefixMsg + logMsg);
            }
            catch (Exception exe)
            {
                LogHelper.LogException(exe, "Failed to log exception. Error - " + exe.ToString());
            }
        }

        public static void DumpFailedActivity(List<Activity> failedActivities, ApiFilter apiFilter, string callerAction = null)
        {
            // The whole method runs under the lock, covering the directory creation and every
            // append.
            lock (fileDumpThreadLock)
            {

                LogFields logFields = new LogFields(apiFilter);
                try
                {
                    var failedActvtsDumpDirectoryPath = System.IO.Path.Combine(RegistrySettingsReader.GetTempFolderPath(), "FailedActivities");
                    // The separator is added by hand because the file name is appended by plain
                    // string concatenation, not by Path.Combine.
                    if (failedActvtsDumpDirectoryPath[failedActvtsDumpDirectoryPath.Length - 1] != '\\')
                        failedActvtsDumpDirectoryPath += "\\";

                    if (!Directory.Exists(failedActvtsDumpDirectoryPath))
                        Directory.CreateDirectory(failedActvtsDumpDirectoryPath);

                    string activityDumpFileName = "ActivityDump.xml";
                    // For callerAction "Push" the file is FailedActivities\PushActivityDump.xml;
                    // null gives FailedActivities\ActivityDump.xml. A reader must pass the same
                    // callerAction to find the file.
                    failedActvtsDumpDirectoryPath += callerAction == null ? activityDumpFileName : callerAction + activityDumpFileName;

                    foreach (Activity act in failedActivities)
                    {
                        string actXML = SerializeToString(act);
                        // The replacements are ordinal and case-sensitive. The first turns every
                        // "activity" into "Activity", and the next two turn "activityentity" and
                        // "activitydate" back to lower case. They change any matching text in the
                        // XML, including data values.
                        actXML = actXML.Replace("activity", "Activity");
                        actXML = actXML.Replace("Activityentity", "activityentity");
                        actXML = actXML.Replace("Activitydate", "activitydate");

                        // The XML serializer writes double infinity as "-INF" and not-a-number as
                        // "NaN"; both become "0", as does any other text containing those strings.
                        actXML = actXML.Replace("-INF", "0");
                        actXML = actXML.Replace("NaN", "0");

                        // Each activity is appended as a bare element on its own line with no
                        // root. That is why ReadDumpedActivitiesAndDeleteFile wraps the content,
                        // and why the serializer output must omit the XML declaration.
                        File.AppendAllText(failedActvtsDumpDirectoryPath, actXML + Environment.NewLine);
                    }
                }
                catch (Exception ex)
                {
                    ApiCommonHelper.ApiLogException(ex, "Exception in DumpFailedActivity method.", logFields);
                }
            }
        }

        private static string SerializeToString<T>(T value)
        {
            // This is the same serialization as in AbacusDumpHelper: the runtime type, no
            // declaration, and no namespace attributes.
            XmlSerializer xmlSerializer = new XmlSerializer(value.GetType());
            System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            using (var textWriter = new StringWriter())
            {
                using (var xmlWriter = System.Xml.XmlWriter.Create(textWriter, settings))
                {
                    var ns = new XmlSerializerNamespaces();
                    ns.Add(String.Empty, String.Empty);
                    xmlSerializer.Serialize(xmlWriter, value, ns);
                    return textWriter.ToString();
                }
            }
        }

        public static List<Activity> ReadDumpedActivitiesAndDeleteFile(ApiFilter apiFilter, string callerAction = null)
        {
            List<Activity> failedActivities = new List<Activity>();

            List<Activity> dumpedActivities = new List<Activity>();
            LogFields logFields = new LogFields(apiFilter);
            try
            {
                var failedActvtsDumpDirectoryPath = System.IO.Path.Combine(RegistrySettingsReader.GetTempFolderPath(), "FailedActivities");
                // This must build the same path as DumpFailedActivity, including the appended
                // separator and the callerAction prefix, or the dump file is not found.
                if (failedActvtsDumpDirectoryPath[failedActvtsDumpDirectoryPath.Length - 1] != '\\')
                    failedActvtsDumpDirectoryPath += "\\";
                if (!Directory.Exists(failedActvtsDumpDirectoryPath))
                    Directory.CreateDirectory(failedActvtsDumpDirectoryPath);

                string activityDumpFileName = "ActivityDump.xml";
                failedActvtsDumpDirectoryPath += callerAction == null ? activityDumpFileName : callerAction + activityDumpFileName;

                // The lock covers only the following if block, so the existence check, read, parse
                // and delete happen as one step against concurrent appends.
                lock (fileDumpThreadLock)
                if (File.Exists(failedActvtsDumpDirectoryPath))
                {
                    string content =  File.ReadAllText(failedActvtsDumpDirectoryPath);

                    content = content.Replace("-INF", "0");
                    content = content.Replace("NaN", "0");
                    // The one-element-per-line fragments are wrapped in an XML declaration and an
                    // ArrayOfActivity root, the root name XmlSerializer uses for List<Activity>,
                    // so they can be parsed as a list.
                    content = "<?xml version=\"1.0\"?><ArrayOfActivity>" + content + "</ArrayOfActivity>";

                    dumpedActivities = content.FromXMLToObject<List<Activity>>();
                    // The file is deleted only after parsing succeeds; if parsing throws, the file
                    // stays for a later attempt and an empty list is returned after the exception
                    // is logged.
                    File.Delete(failedActvtsDumpDirectoryPath);

                    foreach (Activity act in dumpedActivities)
                    {
                        // User names are trimmed of surrounding whitespace; null names are kept as
                        // null.
                        if (act.UserName != null)
                            act.UserName = act.UserName.Trim();
                        failedActivities.Add(act);
                    }
                }                              
            }
            catch (Exception ex)
            {
                ApiCommonHelper.ApiLogException(ex, "Exception in ReadDumpedActivitiesAndDeleteFile method.", logFields);
            }
            return failedActivities;
        }

        public static string ReplaceEscape(string str)
        {
            // Doubles every single quote, then turns the marker "[%@*~$_)]" into one quote, so
            // "O'Neil" becomes "O''Neil" while a marker becomes a single quote that is not
            // doubled.
            str = str.Replace("'", "''");
            str = str.Replace("[%@*~$_)]", "'");
            return str;
        }

        public static string ReplaceEscapeNew(string str)
        {
            // Quadruples every single quote and turns the marker into two quotes; for example
            // "O'Neil" becomes "O''''Neil".
            str = str.Replace("'", "''''");
            str = str.Replace("[%@*~$_)]", "''");
            return str;
        }
    }
}
