/*
 * Holds server settings read once from the registry and from web.config app settings, and builds
 * URLs for the local server and for the main server. The single instance is created by a static
 * field initializer, so values are read once per application domain and later registry or config
 * changes are not picked up. Port getters fall back to standard defaults when the stored value is
 * not positive. GetMainServerURL uses either the main-server settings or the local ones, depending
 * on satellite mode.
 */
using System;
using System.Web.Configuration;

using DalvoZa.LogManagement;

namespace DalvoZa.Common
{
    public sealed class ServerSettingsReader
    {
        #region Constants

        private const string SERVERSECUREPORT = "ServerSecurePort";
        private const string SERVERNONSECUREPORT = "ServerNonSecurePort";
        private const string REQUIRESSL = "RequireSSL";
        private const string HOSTNAMETYPE = "HostNameType";
        private const string DOMAINALIAS = "RegisterMachineName";
        private const string BROWSERHOSTURL = "BrowserHostUrl";

        #endregion

        #region Fields

        private string _cuVersion;
        private int _serverSecurePort;
        private int _serverNonSecurePort;
        private bool _requireSSL;
        private HostNameTypeEnum _hostNameType;
        private string _domainAlias;
        private string _browserHostUrl;

        #endregion


        private const string MAINSERVERDOMAINIP = "MainServerDomainIP";
        private const string MAINSERVERPORT = "MainServerPort";
        private const string ISMAINSERVERHTTPS = "IsMainServerHTTPS";
        private string _mainServerDomainIP;
        private int _mainServerPort;
        private bool _isMainServerHttps;
        private bool _isSatelliteMode;
        private bool _stopPullCacheFromMainServer;
        private bool _usePrinterAddress;
        private string _rebuildPopupCacheCutOffTime;

        private bool _waitToBuildCache;

        private int _buildCacheCheckFrequency;
        private int _buildCacheCheckTimeout;
        /// <summary>
        /// Created eagerly when the type initializes. If the constructor throws, the exception
        /// surfaces as a TypeInitializationException on first use, and the type stays unusable in
        /// that application domain.
        /// </summary>
        private static readonly ServerSettingsReader instance = new ServerSettingsReader();

        public static ServerSettingsReader Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Each registry value goes through an Extensions converter with a default: ports 443 and
        /// 80, flags false, strings empty. MainServerDomainIP and RebuildPopupCacheCutOffTime are
        /// kept exactly as read. Any failure is logged and rethrown.
        /// </summary>
        private ServerSettingsReader()
        {
            try
            {
                LogHelper.LogInformation("ServerSettingsReader: Initilazing server seetings from registry");

                _serverSecurePort = Extensions.AsInt(RegistrySettingsReader.GetKeyValue(SERVERSECUREPORT), 443);
                _serverNonSecurePort = Extensions.AsInt(RegistrySettingsReader.GetKeyValue(SERVERNONSECUREPORT), 80);
                _requireSSL = Extensions.AsBool(RegistrySettingsReader.GetKeyValue(REQUIRESSL), false);
                _domainAlias = Extensions.AsString(RegistrySettingsReader.GetKeyValue(DOMAINALIAS), "");
                _browserHostUrl = Extensions.AsString(RegistrySettingsReader.GetKeyValue(BROWSERHOSTURL), "");
                _cuVersion = Extensions.AsString(RegistrySettingsReader.GetKeyValue("CUVersion"), "");
                _mainServerDomainIP = RegistrySettingsReader.GetKeyValue(MAINSERVERDOMAINIP);
                _mainServerPort = Extensions.AsInt(RegistrySettingsReader.GetKeyValue(MAINSERVERPORT), 80);
                _isMainServerHttps = Extensions.AsBool(RegistrySettingsReader.GetKeyValue(ISMAINSERVERHTTPS), false);
                _rebuildPopupCacheCutOffTime = RegistrySettingsReader.GetKeyValue("RebuildPopupCacheCutOffTime");
                // ComputerName's numeric value is the default given to AsInt when the registry
                // value cannot be read as an int.
                _hostNameType = Extensions.ConvertToEnum<HostNameTypeEnum>(
                                   Extensions.AsInt(RegistrySettingsReader.GetKeyValue(HOSTNAMETYPE),
                                       (int)HostNameTypeEnum.ComputerName));
                _isSatelliteMode = Extensions.AsBool(RegistrySettingsReader.GetKeyValue("IsSatelliteMode"), false);
                _stopPullCacheFromMainServer = Extensions.AsBool(RegistrySettingsReader.GetKeyValue("StopPullCacheFromMainServer"), false);
                _usePrinterAddress = Extensions.AsBool(RegistrySettingsReader.GetKeyValue("UsePrinterAddress"),false);

                // These three come from web.config rather than the registry. WaitToBuildCache
                // defaults to true, the check frequency to 3 and the timeout to 60.
                _waitToBuildCache = Extensions.AsBool(WebConfigurationManager.AppSettings["WaitToBuildCache"], true);
                _buildCacheCheckFrequency = Extensions.AsInt(WebConfigurationManager.AppSettings["BuildCacheCheckFrequency"], 3);
                _buildCacheCheckTimeout = Extensions.AsInt(WebConfigurationManager.AppSettings["BuildCacheCheckTimeout"], 60);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "ServerSettingsReader: failed to intialize server settings");
                throw;
            }
        }

        public int ServerSecurePort
        {
            get
            {

                // A zero or negative value, such as a registry entry of 0, is replaced by 443. The
                // non-secure port below does the same with 80.
                return _serverSecurePort <= 0 ? 443 : _serverSecurePort;
            }
        }

        public int ServerNonSecurePort
        {
            get
            {
                return _serverNonSecurePort <= 0 ? 80 : _serverNonSecurePort;
            }
        }

        public bool RequireSSL
        {
            get
            {
                return _requireSSL;
            }
        }

        public string CUVersion
        {
            get
            {
                return _cuVersion;
            }
        }
        public int MainServerPort
        {
            get
            {
                // A non-positive port falls back by scheme: 443 when the main server uses HTTPS,
                // 80 otherwise.
                return _mainServerPort <= 0 ? (_isMainServerHttps ? 443 : 80) : _mainServerPort;
            }
        }

        public bool MainServerRequireSSL
        {
            get
            {
                return _isMainServerHttps;
            }
        }

        public string MainServerIP
        {
            get
            {
                return _mainServerDomainIP;
            }
        }

        public string RebuildPopupCacheCutOffTime
        {
            get { return _rebuildPopupCacheCutOffTime; }
        }

        public bool WaitToBuildCache
        {
            get { return _waitToBuildCache; }
        }

        public int BuildCacheCheckFrequency
        {
            // Stored as read from config and multiplied by 1000 here, e.g. 3 gives 3000 and the
            // timeout default of 60 gives 60000.
            get { return _buildCacheCheckFrequency * 1000; }
        }

        public int BuildCacheCheckTimeout
        {
            get { return _buildCacheCheckTimeout * 1000; }
        }

        public string DomainAlias
        {
            get
            {
                return _domainAlias;
            }
        }

        public string BrowserHostUrl
        {
            get
            {
                return _browserHostUrl;
            }
        }

        public HostNameTypeEnum HostNameType
        {
            get
            {
                return _hostNameType;
            }
        }

        public string GetServerURL(string virtualPath, string ipAddress = "localhost")
        {
            return string.Format("{0}://{1}:{2}/{3}",
                                 RequireSSL ? "https" : "http",
                                 ipAddress,
                                 RequireSSL ? ServerSecurePort : ServerNonSecurePort,
                                 virtualPath);
        }

        public string GetMainServerURL(string virtualPath)
        {
            // In satellite mode the URL uses the main server's address, port and scheme. Otherwise
            // it uses the address returned by WinUtility.GetIPV4(false) together with the local
            // port and scheme, as in GetServerURL.
            if (_isSatelliteMode)
            {
              
                    return string.Format("{0}://{1}:{2}/{3}",
                                                     MainServerRequireSSL ? "https" : "http",
                                                     MainServerIP, 
                                                     MainServerPort, 
                                                     virtualPath);
            }
            else
            {
                return string.Format("{0}://{1}:{2}/{3}",
                                                     RequireSSL ? "https" : "http",
                                                     WinUtility.GetIPV4(false), 
                                                     RequireSSL ? ServerSecurePort : ServerNonSecurePort, 
                                                     virtualPath);
            }
        }

        public bool IsSatelliteMode
        {
            get
            {
                return _isSatelliteMode;
            }
        }

        public bool UsePrinterAddress
        {
            get
            {
                return _usePrinterAddress;
            }
        }

        public bool StopPullCacheFromMainServer
        {
            get
            {
                return _stopPullCacheFromMainServer;
            }
        }
    }
}
