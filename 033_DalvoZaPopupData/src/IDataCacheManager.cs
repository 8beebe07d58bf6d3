using System;

namespace DalvoZa.Popup.Data
{
    /// <summary>
    /// The host's data cache as the host windows and the plugins see it.
    /// </summary>
    public interface IDataCacheManager
    {
        /// <summary>
        /// True once a data cache has been loaded, from the disk or the server.
        /// </summary>
        bool IsCacheLoded { get; }

        /// <summary>
        /// When the cache was last loaded or confirmed current by the server.
        /// </summary>
        DateTime LastRefershTime();

        bool IsToolTipsDisabledFromServer();

        bool IsServerSettingsLocked();
    }
}
