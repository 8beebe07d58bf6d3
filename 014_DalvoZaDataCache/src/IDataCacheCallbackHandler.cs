/*
 * Callbacks for a data cache request: server, version and key details, the new cache passed by
 * reference, the final status, and downloaded preferences with their flags.
 */
using System;

namespace DalvoZa.DataCache
{
    public interface IDataCacheCallbackHandler
    {
        void OnCacheRequestExecuted(String ServerName, bool bIsUpdateAvalible, String CacheVersion, String APLRefKey, string strUserDeptKey);

        void OnNewDataCacheBuild(ref DalvoZa.DataCache.DataCache dcNew);

        void OnDataCacheRequestCompleted(DataCacheDownloadStatus Status, bool isManualUpdate);

        void OnDownloadManualPreferences(PreferencesStatusFlags flags, UserPreferences preference, DataCacheDownloadStatus Status, bool bIsManual);
    }
}
