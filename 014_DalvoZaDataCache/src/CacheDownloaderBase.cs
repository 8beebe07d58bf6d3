/*
 * Base for cache downloaders: it holds the application settings and a callback handler for
 * subclasses, and both download methods throw unless a subclass overrides them.
 */
using System;

using DalvoZa.Data;
using DalvoZa.Common.PopupApplication;
using Cyvaro.FrameWork.LogManagement;
namespace DalvoZa.DataCache
{
    class CacheDownloaderBase
    {
        protected IApplicationSettings _AppSettings;
        protected IDataCacheCallbackHandler _CallbackHandler;
        public CacheDownloaderBase(IApplicationSettings settings, IDataCacheCallbackHandler callbackhandler)
        {

            _AppSettings = settings;
            _CallbackHandler = callbackhandler;
            // Settings are required and are checked after assignment; a null callback handler is
            // accepted.
            if (_AppSettings == null)
                throw new Exception("Invalid Argumnet");
        }

        public virtual DataCacheDownloadStatus Download(out DataCache newCache)
        {
            newCache = null;
            throw new Exception("Method not implemented");
        }

        public virtual DataCacheDownloadStatus DownloadForRemoteServer(string server, int ServerPort, out DataCache newCache) {
            newCache = null;
            throw new Exception("DownloadForRemoteServer. Method not implemeneted");
        }
    }
}
