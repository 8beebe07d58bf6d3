namespace DalvoZa.Common.PopupApplication
{
    /// <summary>
    /// Settings the popup application hands to the data-cache and plug-in libraries.
    /// GetServerType gives a DalvoZa.DataCache.EnumServerConnectionType value; GetAPL the current
    /// DalvoZa.DataCache.AccessPolicy, or null.
    /// </summary>
    public interface IApplicationSettings
    {
        int GetServerType();
        string GetServerAddress();
        int GetServerPort();
        string GetTempPath();
        string GetAppDataPath();
        string GetDataCacheVersion();
        object GetAPL();
        string GetVersion();
        int GetClientPort();
        string GetInstallPath();
        string GetPluginDownloadPath();
        string GetBPHelperVersion();
        string GetAPLRefKey();
        string GetPreferenceRefKey();
    }
}
