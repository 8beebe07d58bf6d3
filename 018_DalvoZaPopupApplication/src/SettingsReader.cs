/*
 * Static helpers that read and write client settings under a LocalMachine registry key, build the
 * per-user application data paths and report the product version. The private constructor means
 * the class is only used through its static members.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using DalvoZa.Common;
using Cyvaro.FrameWork.LogManagement;

namespace DalvoZa.Popup.Application
{
    public class SettingsReader
    {
        #region Private Variables
        /// <summary>
        /// A 64-bit process uses the Wow6432Node path, so it reaches the same key that 32-bit code
        /// sees under the plain path.
        /// </summary>
        private static string g_BillingPopupRegPath = System.Environment.Is64BitProcess ? @"SOFTWARE\Wow6432Node\Abacus\Abacus Client" : @"SOFTWARE\Abacus\Abacus Client";
        #endregion

        #region constructors

        private SettingsReader()
        {
        }
        #endregion
        public static string GetServerAddress()
        {
            string servername = string.Empty;
            // The key is opened read-only, and the value is cast directly to string.
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(g_BillingPopupRegPath);
            servername = (string)regKey.GetValue("ServerAddress");
            return servername;
        }
        public static int GetServerPort()
        {
            int port = 80;
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(g_BillingPopupRegPath);
            // The direct int cast needs the value stored as a DWORD. The method has no try block,
            // so any failure here reaches the caller.
            port = (int)regKey.GetValue("serverport");
            return port;
        }
        public static string GetInstallPath()
        {
            string installpath = string.Empty;
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(g_BillingPopupRegPath);
            installpath = (string)regKey.GetValue("InstallPath");
            return installpath;
        }
        public static string GetAppDataPath()
        {
            // ApplicationData is the per-user roaming folder; the subfolder is created on the
            // first call, so callers can write into it straight away.
            string commonPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            string appDatapath = Path.Combine(commonPath,"AbacusBillingClient");
            if (!Directory.Exists(appDatapath))
                Directory.CreateDirectory(appDatapath);
            return appDatapath;
        }
        public static int GetPopupPort()
        {            
            int port = 9090;
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(g_BillingPopupRegPath);
            port = (int)regKey.GetValue("clientport");
            return port;
        }
        public static string GetApplicationTempPath()
        {
            string appDataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            // Unlike GetAppDataPath, this only builds the path and does not create the folder.
            string clientTempPath = Path.Combine(appDataPath,Common.URI.APP_TEMP_FOLDER);
            return clientTempPath;
        }

        public static string GetApplicationVersion()
        {
            System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            // The version comes from the file version resource of the executing assembly's file on
            // disk.
            System.Diagnostics.FileVersionInfo myFileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(executingAssembly.Location);
            string version = myFileVersionInfo.ProductVersion;
            return version;
        }        
               

        public static bool SetServerAddress(string value)
        {
            try
            {
                // The second argument opens the key for writing. Any exception, for example
                // missing write access to LocalMachine, is logged and turned into false.
                RegistryKey regKey = Registry.LocalMachine.OpenSubKey(g_BillingPopupRegPath,true);
                regKey.SetValue("ServerAddress", value);
                return true;
            }
            catch (Exception E)
            {
                LogManager.Trace("SetServerAddress", E);
                return false;
            }
        }
        public static bool SetServerPort(int nPort)
        {
            try
            {
                RegistryKey regKey = Registry.LocalMachine.OpenSubKey(g_BillingPopupRegPath,true);
                // Passing an int stores a DWORD, which matches the int cast in GetServerPort.
                regKey.SetValue("serverport", nPort);
                return true;
            }
            catch (Exception E)
            {
                LogManager.Trace("serverport", E);
                return false;
            }
        }
        public static int GetUints()
        {
            int uinits = 1;
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(g_BillingPopupRegPath);
            // This read is also an int cast with no exception handling, like the port readers.
            uinits = (int)regKey.GetValue("sizeunits");
            return uinits;
        }
        public static bool GetWPFRenderModeSoftware()
        {
            bool wpfrendersoftware = false;
            try
            {
                RegistryKey regKey = Registry.LocalMachine.OpenSubKey(g_BillingPopupRegPath);
                // Any value above 0 means true. A missing value, a wrong type or an unreadable key
                // is caught and gives false.
                int wpfrendermode = (int)regKey.GetValue("wpfrendersoftware");
                if (wpfrendermode > 0)
                {
                    return true;
                }
            }
            catch
            { }
            return wpfrendersoftware;
        }
       
        public static bool GetStartExplorer()
        {
            // The logic is inverted here: a positive donotstartexplorer value returns false, while
            // a zero, missing or unreadable value returns true.
            bool donotstartexplorer = true;
            try
            {
                RegistryKey regKey = Registry.LocalMachine.OpenSubKey(g_BillingPopupRegPath);
                int donotstartexplorerkey = (int)regKey.GetValue("donotstartexplorer");
                if (donotstartexplorerkey > 0)
                {
                    return false;
                }
            }
            catch
            {}
            return donotstartexplorer;
        }
    }
}
