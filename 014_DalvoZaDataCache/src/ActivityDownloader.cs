/*
 * Picks a server-specific activity downloader and fetches pending activity dispatch requests in
 * one of two ways. Synchronously, the result goes to an IActivityDownloadCallback. Asynchronously,
 * the work is handed to the downloader's own DownloadAsync. Every connection type, including
 * values outside the enum, maps to the IISAPI downloader. Exceptions are logged and turned into
 * status values rather than thrown. The object overloads take a callback held as object and treat
 * anything that is not an IActivityDownloadCallback as no callback.
 */
using DalvoZa.Data;
using Cyvaro.FrameWork.LogManagement;

namespace DalvoZa.DataCache
{
    public class ActivityDownloader
    {

        /// <summary>
        /// Synchronous path. It returns NewCacheDownloaded only when the downloaded list has at
        /// least one entry, and only then calls the callback: first the check time, then the list.
        /// An error status, a null result or an empty list all come back as NoUpdateAvailable. If
        /// the callback throws, the exception is logged and NewCacheDownloaded is still returned.
        /// </summary>
        public DataCacheDownloadStatus DownloadEx(int ServerType, string Server, int Port, IActivityDownloadCallback callback, bool bIManual = false)
        {
            DataCacheDownloadStatus status = DataCacheDownloadStatus.UnknowError;
            try
            {
                ActivityDispatchRequest activities = null;
                status = Download(ServerType, Server, Port, out activities);
                if (status == DataCacheDownloadStatus.NewCacheDownloaded && activities != null && activities.List != null && activities.List.Count>0 )
                {
                    if (callback != null)
                    {
                        callback.LastActivityChecTime(System.DateTime.Now);
                        callback.OnDownloadedActivity(status, activities, bIManual);
                    }
                }
                else
                {
                    status = DataCacheDownloadStatus.NoUpdateAvailable;
                }
            }
            catch (System.Exception ex)
            {
                LogManager.Trace("DownloadEx", ex);
            }
            return status;
        }

        /// <summary>
        /// For callers that hold the callback as object (IApplication.GetActivityCallbackNotifier);
        /// an object that is no IActivityDownloadCallback is treated as no callback.
        /// </summary>
        public DataCacheDownloadStatus DownloadEx(int ServerType, string Server, int Port, object callback, bool bIManual = false)
        {
            return DownloadEx(ServerType, Server, Port, callback as IActivityDownloadCallback, bIManual);
        }

        /// <summary>
        /// activities stays null unless the chosen downloader fills it. Any exception while
        /// creating or running the downloader is logged and gives UnknowError.
        /// </summary>
        public DataCacheDownloadStatus Download(int ServerType, string Server, int Port, out ActivityDispatchRequest activities)
        {
            activities = null; ;
            try
            {
                ActivityDownloaderBase pdownloader = null;
                EnumServerConnectionType st = (EnumServerConnectionType)ServerType;
                switch (st)
                { 
                    case EnumServerConnectionType.IISAPI:
                    // default shares the IISAPI case, so an unrecognised ServerType value still
                    // gets the IISAPI downloader instead of failing.
                    default:
                        pdownloader = new ActivityDownloaderIISAPI();
                        break;
                }

                if (pdownloader != null)
                    return pdownloader.Download(Server, Port, out activities);
            }
            catch (System.Exception ex)
            {
                LogManager.Trace("ActivityDispatchRequest", ex);
            }
            return DataCacheDownloadStatus.UnknowError;
        }



        /// <summary>
        /// A callback that is not an IActivityDownloadCallback becomes null through the as cast.
        /// </summary>
        public void DownloadAsync(int ServerType, string Server, int Port, object callback, bool bIsManualRequest)
        {
            DownloadAsync(ServerType, Server, Port, callback as IActivityDownloadCallback, bIsManualRequest);
        }

        /// <summary>
        /// Hands the request to the selected downloader's DownloadAsync. This method reports
        /// nothing itself, and exceptions raised here are only logged.
        /// </summary>
        public void DownloadAsync(int ServerType, string Server, int Port, IActivityDownloadCallback callback, bool bIsManualRequest)
        {
            try
            {

                ActivityDownloaderBase pdownloader = null;
                EnumServerConnectionType st = (EnumServerConnectionType)ServerType;
                switch (st)
                {
                    case EnumServerConnectionType.IISAPI:
                    default:
                        pdownloader = new ActivityDownloaderIISAPI();
                        break;
                }

                if (pdownloader != null)
                    pdownloader.DownloadAsync(Server, Port, callback, bIsManualRequest);
            }
            catch (System.Exception ex)
            {
                LogManager.Trace("DownloadAsync", ex);
            }
        }
        
    }
}
