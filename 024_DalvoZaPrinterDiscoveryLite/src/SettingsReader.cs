/*
 * Reads discovery and status timeouts and flags from the application's appSettings each time a
 * property is accessed. Convert returns 0 or false when a key is missing, and throws
 * FormatException when the text is not a valid number or boolean.
 */
using System;
using System.Configuration;

namespace DalvoZa.PrinterDiscoveryLite
{
    internal static class SettingsReader
    {
        #region WSD Settings
        //WSD discovery probe timeout in ms.
        public static int WsdProbeTimeout
        {
            get
            {
                // A missing key gives 0, because Convert.ToInt32 treats null as zero.
                return Convert.ToInt32(ConfigurationManager.AppSettings["WsdProbeTimeout"]);
            }
        }
        //WSD resolve or metadata exchange http timeout in ms.
        public static int WsdHttpTimeout
        {
            get
            {
                return Convert.ToInt32(ConfigurationManager.AppSettings["WsdHttpTimeout"]);
            }
        }
        //WSD dump network responses
        public static bool WsdDumpNetResponses
        {
            get
            {
                // A missing key gives false. Any text other than "true" or "false", in any letter
                // case, throws FormatException.
                return Convert.ToBoolean(ConfigurationManager.AppSettings["WsdDumpNetResponses"]);
            }
        }
        #endregion

        #region Discovery and Status Settings
        public static int StatusHttpTimeout
        {
            get 
            { 
                // Used in milliseconds as the HttpClient timeout for progress posts.
                return Convert.ToInt32(ConfigurationManager.AppSettings["StatusHttpTimeout"]); 
            }
        }
        #endregion
    }
}
