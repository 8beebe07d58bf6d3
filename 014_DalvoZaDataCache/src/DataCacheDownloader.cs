/*
 * Picks a cache downloader implementation from the server connection type and delegates the
 * download to it. Download uses the stored settings and callback handler: IISAPI gets the IISAPI
 * downloader and every other type gets the WCF one. DownloadForRemoteServer targets an explicit
 * server and port, handles only IISAPI, and registers no callback. Both return UnknowError with a
 * null cache when no downloader applies or an exception is thrown.
 */
using System;
using System.Net.Security;

using Cyvaro.FrameWork.LogManagement;
using Cyvaro.FrameWork;
using DalvoZa.Data;
using DalvoZa.Common.PopupApplication;
using DalvoZa.Common;

namespace DalvoZa.DataCache
{
    public class DataCacheDownloader
    {
        IApplicationSettings _AppSettings;
        IDataCacheCallbackHandler _Callbackhandler;

        public DataCacheDownloader(IApplicationSettings settings, IDataCacheCallbackHandler handler)
        {
            _AppSettings = settings;
            _Callbackhandler = handler;
        }  
        
        public DataCacheDownloadStatus Download(out DataCache newCache)
        {
            newCache = null;

            try
            {
                CacheDownloaderBase obj = null;
                // The integer setting is cast straight to the enum, so an unrecognized value falls
                // through to the WCF branch.
                EnumServerConnectionType serverType = (EnumServerConnectionType)_AppSettings.GetServerType();
                if (serverType == EnumServerConnectionType.IISAPI)
                {
                    obj = new CacheDownloaderIISAPI(_AppSettings, _Callbackhandler);
                }
                else
                {
                    obj = new CacheDownloaderWCF(_AppSettings, _Callbackhandler);
                }

                if (obj != null)
                {
                    return obj.Download(out newCache);
                }
            }
            catch (Exception e)
            {
                LogManager.Trace("DataCacheDownloader.Download", e);
            }

            return DataCacheDownloadStatus.UnknowError;
        }

        public DataCacheDownloadStatus DownloadForRemoteServer(int ServerType, string server, int ServerPort, out DataCache newCache, IApplicationSettings settingsReader)
        {
            newCache = null;

            try
            {
                EnumServerConnectionType serverType = (EnumServerConnectionType)ServerType;
                CacheDownloaderBase obj = null;
                switch (serverType)
                {
                    case EnumServerConnectionType.IISAPI:
                        // A null handler means remote downloads raise no callbacks. The
                        // caller-supplied settings reader is used instead of the stored settings.
                        obj = new CacheDownloaderIISAPI(settingsReader, null);
                        break;
                    default:
                        break;
                }
               
                if (obj != null)
                {
                    return obj.DownloadForRemoteServer(server, ServerPort, out newCache);
                }
            }
            catch (Exception e)
            {
                LogManager.Trace("DataCacheDownloder.DownloadForRemoteServer", e);
            }

            return DataCacheDownloadStatus.UnknowError;
        }
    }
}
