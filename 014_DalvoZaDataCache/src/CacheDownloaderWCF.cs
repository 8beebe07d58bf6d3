/*
 * Derives a cache downloader from CacheDownloaderBase; it keeps no state of its own.
 */
using System;
using DalvoZa.Common.PopupApplication;
using DalvoZa.Data;
using DalvoZa.Common;

namespace DalvoZa.DataCache
{
    class CacheDownloaderWCF : CacheDownloaderBase
    {
        /// <summary>
        /// Both arguments go straight to the base constructor, which holds the application settings
        /// and the callback handler.
        /// </summary>
        public CacheDownloaderWCF(IApplicationSettings settings, IDataCacheCallbackHandler callbackhandler)
            : base(settings, callbackhandler)
        {
        }

        public override DataCacheDownloadStatus Download(out DataCache newCache)
        {
            newCache = null;
            throw new Exception("Method not implemented");
        }
    }
}
