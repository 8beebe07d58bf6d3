using System;
using Abacus.Cache.Entity;
using DalvoZa.Popup.Data;

namespace DalvoZa.Popup.Host.Runtime.DataCache
{
    /// <summary>
    /// Holds the popup data cache the host loaded (from the disk at start, then from each
    /// configuration download) and what the server's settings in it say.
    /// </summary>
    public class DataCacheManager : MarshalByRefObject, IDataCacheManager
    {
        private PopupCache _cache;
        private DateTime _lastRefresh = DateTime.MinValue;

        public bool IsCacheLoded
        {
            get { return _cache != null; }
        }

        public PopupCache Cache
        {
            get { return _cache; }
        }

        public DateTime LastRefershTime()
        {
            return _lastRefresh;
        }

        public void SetCache(PopupCache cache)
        {
            _cache = cache;
            _lastRefresh = DateTime.Now;
        }

        /// <summary>
        /// A download that found the cache current counts as a refresh too.
        /// </summary>
        public void OnComplteDataCacheRequest(CacheUpdateStatus status)
        {
            if (status == CacheUpdateStatus.Success || status == CacheUpdateStatus.NoUpdate)
            {
                _lastRefresh = DateTime.Now;
            }
        }

        public bool IsToolTipsDisabledFromServer()
        {
            return _cache != null && _cache.ConfigSettings != null && _cache.ConfigSettings.DisableBalloontips;
        }

        public bool IsServerSettingsLocked()
        {
            return _cache != null && _cache.ConfigSettings != null && _cache.ConfigSettings.LockServerSettings;
        }
    }
}
