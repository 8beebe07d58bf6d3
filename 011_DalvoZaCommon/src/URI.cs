namespace DalvoZa.Common
{
    /// <summary>
    /// Paths, method names and formats of the server calls the popup client makes. An IISAPI call
    /// is http://{server}:{port}/{URL_SERVICES_VD_PATH_IISAP}/{URL_WEBSERVICE_IISAPI_NAME}?{METHOD}[&amp;...];
    /// the server dispatches on the first query token. The stand-in server (stubs/AbacusServer)
    /// answers the same values.
    /// </summary>
    public static class URI
    {
        public const string URL_SERVICES_VD_PATH_IISAP = "abacus";
        public const string URL_WEBSERVICE_IISAPI_NAME = "abacusisapi.dll";

        public const string METHOD_GETDATACACHEEX_IISAPI = "GetDataCacheEx";
        public const string METHDO_GETPENDINGJOBS_IISAPI = "GetPendingJobs";
        /// <summary>Posts an activities_request; the pending ones come back through GetPendingJobs.</summary>
        public const string METHOD_UPLOADACTIVITY_IISAPI = "UploadActivity";
        public const string METHOD_AUTHENTICATEUSER_IISAPI = "AuthenticateUser";
        public const string METHOD_REGISTERCLIENT_IISAPI = "RegisterClient";
        public const string METHOD_UNREGISTERCLIENT_IISAPI = "UnRegisterClient";
        public const string METHOD_GET_USERPREFERENCES = "GetUserPreferences";
        public const string METHOD_SET_USERPREFERENCES = "SetUserPreferences";
        public const string METHOD_GETRESOURCE_IISAPI = "GetResource";
        /// <summary>Plug-in package download: &amp;id={plugin id}&amp;v={installed version}.</summary>
        public const string METHOD_PLUGINDOWNLOAD_IISAPI = "PluginDownload";
        public const string METHOD_UPDATE_ORDERHISTORY = "UpdateOrderHistory";

        public const string URL_SERVICES_VD_PATH_WCF = "AbacusServices";
        public const string URL_REGISTRATION_SERVICE_NAME = "RegistrationService.svc";
        public const string METHOD_REGISTER = "Register";

        /// <summary>Local popup service on the client port.</summary>
        public const string METHOD_EXEC_LOCAL = "exec_local";

        public const string URL_WEB_MANAGER_VPATH = "webmanager";
        public const string URL_WEB_MANAGER_DEFAULT_CONTROLLER_ACTION = "Home/Index";

        /// <summary>Sent as appkey when the popup registers itself.</summary>
        public const string PopupAppKey = "DalvoZa.Popup";

        public const string DATE_FORMAT = "yyyy-MM-dd HH:mm:ss";
        public const string APP_TEMP_FOLDER = "Temp";
        public const string PLUGIN_FOLDER_NAME = "Plugins";
    }
}
