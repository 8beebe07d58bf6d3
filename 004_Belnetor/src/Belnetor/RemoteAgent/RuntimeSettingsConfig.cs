/*
 * Maps the agent's runtime settings to and from an XML document rooted at runtimesettings. Most
 * settings live twice: a public _xml-prefixed string that XmlSerializer fills with raw element
 * text, and an [XmlIgnore] typed property that converts that text on every get and set. The typed
 * value is never cached. Booleans go through ParseBoolValue and are written back as "1" or "0",
 * integers go through ParseIntValue with a per-setting default, and plain strings pass straight
 * through. Two elements are typed bool directly, and the last group of properties exists only in
 * memory.
 */
using System;
using DalvoZa.Common;
using System.Xml.Serialization;

namespace Abacus.RemoteAgent
{
    [Serializable]
    [XmlRoot("runtimesettings")]
    public class RuntimeSettingsConfig
    {
        /// <summary>
        /// Backs AbacusServerAddress, not the ServerAddress further down; ServerAddress and
        /// ServerPort have no element and are not linked to these.
        /// </summary>
        [XmlElement("serveraddress")]
        public string _xmlBelnetorServerAddress { get; set; }

        /// <summary>
        /// Because this is text, a non-numeric port does not stop XmlSerializer loading the file;
        /// it is converted only when AbacusServerPort is read.
        /// </summary>
        [XmlElement("serverport")]
        public string _xmlBelnetorServerPort { get; set; }

        /// <summary>
        /// XML names are case-sensitive, so the file must spell this one popupPort exactly, unlike
        /// the all-lowercase names around it.
        /// </summary>
        [XmlElement("popupPort")]
        public string _xmlPopupPort { get; set; }

        /// <summary>
        /// Held as text so the file may say "1", "true" or "yes"; an unrecognized value reads as
        /// false instead of failing the whole load.
        /// </summary>
        [XmlElement("usessl")]
        public string _xmlUseSSL { get; set; }

        [XmlElement("disableballonltips")]
        public string _xmlDisableBallonlTips { get; set; }

        [XmlElement("cachecompressedversion")]
        public string _xmlCacheCompressedVersion { get; set; }

        [XmlElement("cacheispasswordprotected")]
        public string _xmlCacheIsPasswordProtected { get; set; }

        [XmlElement("cachesecuritycertificate")]
        public string _xmlCacheSecurityCertificate { get; set; }

        [XmlElement("cacheusemsgpackfordeserialize")]
        public string _xmlCacheUseMsgPackForDeserialize { get; set; }

        [XmlElement("remotework")]
        public string _xmlRemoteWork { get; set; }

        [XmlElement("allowrwautoregistration")]
        public string _xmlAllowRWAutoRegistration { get; set; }

        [XmlElement("companycode")]
        public string _xmlCompanyCode { get; set; }

        [XmlElement("useremail")]
        public string _xmlUserEmail { get; set; }

        [XmlElement("language")]
        public string _xmlLanguage { get; set; }
        
        [XmlElement("rqmenable")]
        public string _xmlRQMEnable { get; set; }

        [XmlElement("rqmsyncqueuesonuserlogin")]
        public string _xmlRQMSyncQueuesOnUserLogin { get; set; }

        [XmlElement("rqmsyncqueuesonrefresh")]
        public string _xmlRQMSyncQueuesOnRefresh { get; set; }

        [XmlElement("rqmsyncqueueskeeplocalprinters")]
        public string _xmlRQMSyncQueuesKeepLocalPrinters { get; set; }

        [XmlElement("rqmsyncqueueskeepnetworkprinters")]
        public string _xmlRQMSyncQueuesKeepNetworkPrinters { get; set; }

        [XmlElement("rqmsyncqueuesperiodically")]
        public string _xmlRQMSyncQueuesPeriodically { get; set; }

        [XmlElement("rqmsyncqueuestimeinterval")]
        public string _xmlRQMSyncQueuesTimeInterval { get; set; }

        [XmlElement("rqmrefreshprofileonuserlogin")]
        public string _xmlRQMRefreshProfileOnUserLogin { get; set; }

        [XmlElement("rqmrefreshprofileonrefresh")]
        public string _xmlRQMRefreshProfileOnRefresh { get; set; }

        [XmlElement("rqmrefreshprofileafterprint")]
        public string _xmlRQMRefreshProfileAfterPrint { get; set; }

        [XmlElement("rqmshowclientmenuaddprinter")]
        public string _xmlRQMShowClientMenuAddPrinter { get; set; }

        [XmlElement("rqmshowclientmenudeleteprinter")]
        public string _xmlRQMShowClientMenuDeletePrinter { get; set; }

        [XmlElement("rqmshowclientmenusetdefaultprinter")]
        public string _xmlRQMShowClientMenuSetDefaultPrinter { get; set; }

        [XmlElement("rqmduplicatequeueaction")]
        public string _xmlRQMDuplicateQueueAction { get; set; }

        [XmlElement("rqmtrackserveraddress")]
        public string _xmlRQMTrackServerAddress { get; set; }

        [XmlElement("rqmtrackserverport")]
        public string _xmlRQMTrackServerPort { get; set; }

        [XmlElement("rqmtrackserverusessl")]
        public string _xmlRQMTrackServerUseSSL { get; set; }

        /// <summary>
        /// These two are typed bool, so XmlSerializer converts them itself. They bypass
        /// ParseBoolValue and its "yes" spelling, and a missing element leaves them false.
        /// </summary>
        [XmlElement("rqmkeepjobinclient")]
        public bool _xmlRQMKeepJobInClient { get; set; }

        [XmlElement("rqmkeepjobinserver")]
        public bool _xmlRQMKeepJobInServer { get; set; }

        [XmlElement("rqmspltemppath")]
        public string _xmlRQMsplTempPath { get; set; }

        [XmlElement("rqmaccountid")]
        public string _xmlRQMAccountID { get; set; }

        [XmlIgnore]
        public string AbacusServerAddress
        {
            // String settings like this pass the element text through unchanged, including null
            // when the element is absent.
            get { return _xmlBelnetorServerAddress; }
            set { _xmlBelnetorServerAddress = value; }
        }

        [XmlIgnore]
        public int AbacusServerPort
        {
            // An absent or empty serverport reads as 80 without parsing; any other text is handed
            // to AsInt with 80 as its fallback.
            get { return ParseIntValue(_xmlBelnetorServerPort, 80); }
            set { _xmlBelnetorServerPort = value.AsString(); }
        }

        [XmlIgnore]
        public int PopupPort
        {
            // Same pattern, with 9090 as the default when popupPort is missing or empty.
            get { return ParseIntValue(_xmlPopupPort, 9090); }
            set { _xmlPopupPort = value.AsString(); }
        }

        [XmlIgnore]
        public bool UseSSL
        {
            get { return ParseBoolValue(_xmlUseSSL); }
            // Setting replaces any earlier spelling such as "yes" with "1" or "0"; the getter
            // reads all of them through ParseBoolValue.
            set { _xmlUseSSL = value ? "1" : "0"; }
        }
        [XmlIgnore]
        public bool DisableBallonlTips
        {
            get { return ParseBoolValue(_xmlDisableBallonlTips); }
            set { _xmlDisableBallonlTips = value ? "1" : "0"; }
        }

        [XmlIgnore]
        public bool CacheCompressedVersion
        {
            get { return ParseBoolValue(_xmlCacheCompressedVersion); }
            set { _xmlCacheCompressedVersion = value ? "1" : "0"; }
        }

        [XmlIgnore]
        public bool CacheIsPasswordProtected
        {
            get { return ParseBoolValue(_xmlCacheIsPasswordProtected); }
            set { _xmlCacheIsPasswordProtected = value ? "1" : "0"; }
        }

        [XmlIgnore]
        public string CacheSecurityCertificate
        {
            get { return _xmlCacheSecurityCertificate; }
            set { _xmlCacheSecurityCertificate = value; }
        }

        [XmlIgnore]
        public bool CacheUseMsgPackForDeserialize
        {
            get { return ParseBoolValue(_xmlCacheUseMsgPackForDeserialize); }
            set { _xmlCacheUseMsgPackForDeserialize = value ? "1" : "0"; }
        }

        [XmlIgnore]
        public int RemoteWork
        {
            // Integer settings other than the ports default to 0 when their element is missing or
            // empty.
            get { return ParseIntValue(_xmlRemoteWork, 0); }
            set { _xmlRemoteWork = value.AsString(); }
        }

        [XmlIgnore]
        public int AllowRWAutoRegistration
        {
            get { return ParseIntValue(_xmlAllowRWAutoRegistration, 0); }
            set { _xmlAllowRWAutoRegistration = value.AsString(); }
        }

        [XmlIgnore]
        public string CompanyCode
        {
            get { return _xmlCompanyCode; }
            set { _xmlCompanyCode = value; }
        }

        [XmlIgnore]
        public string UserEmail
        {
            get { return _xmlUserEmail; }
            set { _xmlUserEmail = value; }
        }

        [XmlIgnore]
        public string Language
        {
            get { return _xmlLanguage; }
            set { _xmlLanguage = value; }
        }

        [XmlIgnore]
        public bool RQMEnable
        {
            get { return ParseBoolValue(_xmlRQMEnable); }
            set { _xmlRQMEnable = value ? "1" : "0"; }
        }

        [XmlIgnore]
        public bool RQMSyncQueuesOnUserLogin
        {
            get { return ParseBoolValue(_xmlRQMSyncQueuesOnUserLogin); }
            set { _xmlRQMSyncQueuesOnUserLogin = value ? "1" : "0"; }
        }

        [XmlIgnore]
        public bool RQMSyncQueuesOnRefresh
        {
            get { return ParseBoolValue(_xmlRQMSyncQueuesOnRefresh); }
            set { _xmlRQMSyncQueuesOnRefresh = value ? "1" : "0"; }
        }

        [XmlIgnore]
        public bool RQMSyncQueuesKeepLocalPrinters
        {
            get { return ParseBoolValue(_xmlRQMSyncQueuesKeepLocalPrinters); }
            set { _xmlRQMSyncQueuesKeepLocalPrinters = value ? "1" : "0"; }
        }

        [XmlIgnore]
        public bool RQMSyncQueuesKeepNetworkPrinters
        {
            get { return ParseBoolValue(_xmlRQMSyncQueuesKeepNetworkPrinters); }
            set { _xmlRQMSyncQueuesKeepNetworkPrinters = value ? "1" : "0"; }
        }

        [XmlIgnore]
        public bool RQMSyncQueuesPeriodically
        {
            get { return ParseBoolValue(_xmlRQMSyncQueuesPeriodically); }
            set { _xmlRQMSyncQueuesPeriodically = value ? "1" : "0"; }
        }

        [XmlIgnore]
        public int RQMSyncQueuesTimeInterval
        {
            // A missing interval reads as 0; nothing in this class enforces a lower bound, so a
            // zero comes through as is.
            get { return ParseIntValue(_xmlRQMSyncQueuesTimeInterval, 0); }
            set { _xmlRQMSyncQueuesTimeInterval = value.AsString(); }
        }

        [XmlIgnore]
        public bool RQMRefreshProfileOnUserLogin
        {
            get { return ParseBoolValue(_xmlRQMRefreshProfileOnUserLogin); }
            set { _xmlRQMRefreshProfileOnUserLogin = value ? "1" : "0"; }
        }

        [XmlIgnore]
        public bool RQMRefreshProfileOnRefresh
        {
            get { return ParseBoolValue(_xmlRQMRefreshProfileOnRefresh); }
            set { _xmlRQMRefreshProfileOnRefresh = value ? "1" : "0"; }
        }

        [XmlIgnore]
        public bool RQMRefreshProfileAfterPrint
        {
            get { return ParseBoolValue(_xmlRQMRefreshProfileAfterPrint); }
            set { _xmlRQMRefreshProfileAfterPrint = value ? "1" : "0"; }
        }

        [XmlIgnore]
        public bool RQMShowClientMenuAddPrinter
        {
            get { return ParseBoolValue(_xmlRQMShowClientMenuAddPrinter); }
            set { _xmlRQMShowClientMenuAddPrinter = value ? "1" : "0"; }
        }

        [XmlIgnore]
        public bool RQMShowClientMenuDeletePrinter
        {
            get { return ParseBoolValue(_xmlRQMShowClientMenuDeletePrinter); }
            set { _xmlRQMShowClientMenuDeletePrinter = value ? "1" : "0"; }
        }

        [XmlIgnore]
        public bool RQMShowClientMenuSetDefaultPrinter
        {
            get { return ParseBoolValue(_xmlRQMShowClientMenuSetDefaultPrinter); }
            set { _xmlRQMShowClientMenuSetDefaultPrinter = value ? "1" : "0"; }
        }

        [XmlIgnore]
        public int RQMDuplicateQueueAction
        {
            // Stored and returned as a plain number; this class gives no meaning to particular
            // values.
            get { return ParseIntValue(_xmlRQMDuplicateQueueAction, 0); }
            set { _xmlRQMDuplicateQueueAction = value.AsString(); }
        }

        [XmlIgnore]
        public string RQMTrackServerAddress
        {
            get { return _xmlRQMTrackServerAddress; }
            set { _xmlRQMTrackServerAddress = value.AsString(); }
        }

        [XmlIgnore]
        public int RQMTrackServerPort
        {
            // The tracking server port falls back to 80 on its own, independently of serverport.
            get { return ParseIntValue(_xmlRQMTrackServerPort, 80); }
            set { _xmlRQMTrackServerPort = value.AsString(); }
        }

        [XmlIgnore]
        public bool RQMTrackServerUseSSL
        {
            get { return ParseBoolValue(_xmlRQMTrackServerUseSSL); }
            set { _xmlRQMTrackServerUseSSL = value ? "1" : "0"; }
        }

        [XmlIgnore]
        public bool RQMKeepJobInClient
        {
            get { return _xmlRQMKeepJobInClient; }
            set { _xmlRQMKeepJobInClient = value ? true : false; }
        }

        [XmlIgnore]
        public bool RQMKeepJobInServer
        {
            get { return _xmlRQMKeepJobInServer; }
            set { _xmlRQMKeepJobInServer = value ? true : false; }
        }

        [XmlIgnore]
        public string RQMAccountID
        {
            get { return _xmlRQMAccountID; }
            set { _xmlRQMAccountID = value; }
        }

        [XmlIgnore]
        public string RQMSplTempPath
        {
            // The fixed fallback path applies only while the backing value is null, as when the
            // element is absent or the setter was given null. An empty element gives an empty
            // string, which is returned unchanged.
            get { return _xmlRQMsplTempPath ?? "C:\\Windows\\Temp\\NorthwindSpool"; }
            set { _xmlRQMsplTempPath = value; }
        }


        /// <summary>
        /// The properties from here on carry [XmlIgnore] and have no backing element. They are
        /// never read from or written to the file and hold only what code assigns while the object
        /// lives.
        /// </summary>
        [XmlIgnore]
        public string ServerAddress { get; set; }

        [XmlIgnore]
        public int ServerPort { get; set; }
        
        [XmlIgnore]
        public string InstallPath { get; set; }

        [XmlIgnore]
        public string UserAppDataPath { get; set; }
        
        [XmlIgnore]
        public string UserTempPath { get; set; }
        
        [XmlIgnore]
        public string ApplicationVersion { get; set; }


        /// <summary>
        /// Case-insensitive for "true" and "yes", exact for "1", with surrounding whitespace
        /// ignored; null, empty and any other text give false.
        /// </summary>
        private bool ParseBoolValue(string svalue)
        {
            bool result = false;
            if (!string.IsNullOrEmpty(svalue))
            {
                // For example, " Yes " trims to "Yes", lowers to "yes" and gives true, and "TRUE"
                // gives true, while "on" or "2" give false.
                if ((svalue.Trim().ToLower() == "true") || (svalue.Trim().ToLower() == "yes") || (svalue.Trim() == "1"))
                    result = true;
            }

            return result;
        }

        /// <summary>
        /// Null or empty input returns defaultValue without calling AsInt; whitespace-only or other
        /// text is passed to AsInt along with the same default.
        /// </summary>
        private int ParseIntValue(string svalue, int defaultValue)
        {
            var result = defaultValue;
            if (!string.IsNullOrEmpty(svalue))
                result = svalue.AsInt(defaultValue);

            return result;
        }

        private DateTime ParseDateValue(string dateString, string format)
        {
            DateTime result;
            try
            {
                result = DateTime.ParseExact(dateString, format, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                result = DateTime.Now;
            }

            return result;
        }
    }
}
