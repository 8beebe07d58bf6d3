/*
 * Downloads a helper package from the configured server. BuildURL forms the address from settings,
 * and Download posts a fixed form body and hands any 200 reply with data to the parser. The parser
 * maps two text replies to statuses and otherwise unpacks the payload under the install path.
 * Failures are logged and reported as UnknowError rather than thrown. DownloadAync runs the same
 * download on a new thread and passes the status and version to a callback.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DalvoZa.Common.PopupApplication;
using DalvoZa.Common;
using DalvoZa.PluginManagement;

using Cyvaro.FrameWork.LogManagement;
using Cyvaro.FrameWork;

using System.Threading;

namespace DalvoZa.DataCache
{
    public class BPHelperDownloader
    {
        IApplicationSettings _settings;
        public BPHelperDownloader(IApplicationSettings settings)
        {
            _settings = settings;
        }

        public DataCacheDownloadStatus Download(out string strVersion)
        {
            strVersion = string.Empty;
            // Stays UnknowError unless a 200 reply with data reaches the parser, so non-OK codes,
            // empty replies and caught exceptions all report UnknowError.
            DataCacheDownloadStatus status = DataCacheDownloadStatus.UnknowError;

            try
            {
                string URL = BuildURL();
                MPTHTTPCleint client = new MPTHTTPCleint();
                client.HTTPMethod = "POST";
                client.UseSSL = false;

                string postData = "1111==111111";
                byte[] postDataBytes = System.Text.Encoding.ASCII.GetBytes(postData);

                MPTHTTPCleint.MPTHTTPCleintResponse response = client.SendRequest(URL, postDataBytes);

                if (response != null && response.HttpStatusCode == System.Net.HttpStatusCode.OK && response.ResponseData != null)
                {
                    status = ParseReseposneAndSaveHelper(response, out strVersion);
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("BPHelperDownloader.Download", ex);
            }
            // Runs on every path, including after a caught exception, because the catch does not
            // return.
            ProcessMemoryManager.Instance.AddGCReleaseRef();
            return status;
        }

        DataCacheDownloadStatus ParseReseposneAndSaveHelper(MPTHTTPCleint.MPTHTTPCleintResponse response, out string strVersion)
        {
            strVersion = string.Empty;

            try
            {
                // The whole body is lowercased before comparison, so the two keywords match in any
                // case; any other text is treated as a serialized plugin payload.
                string responseText = System.Text.Encoding.ASCII.GetString(response.ResponseData).ToLower();

                if (responseText == "no-update-available")
                {
                    return DataCacheDownloadStatus.NoUpdateAvailable;
                }
                else if (responseText == "bphelper-disabled")
                {
                    return DataCacheDownloadStatus.CacheDisableAtServer;
                }

                PopupExternalPluginSerializer deSerializer = new PopupExternalPluginSerializer();

                IList<ExternalPluginFile> files = null;

                // Writes the unpacked files relative to the install path and sets strVersion from
                // the payload; the returned file list is not used. An exception here falls to the
                // catch, and the method returns UnknowError.
                deSerializer.DeSerilize(this._settings.GetInstallPath(), response.ResponseData, out files, out strVersion);

                return DataCacheDownloadStatus.NewCacheDownloaded;
            }
            catch (Exception ex)
            {
                LogManager.Trace("BPHelperDownloader.ParseReseposneAndSavePlugins", ex);
            }
            return DataCacheDownloadStatus.UnknowError;
        }
        
        public string BuildURL()
        {
            string strRetUrl = string.Empty;

            string bpHelperVersion = _settings.GetBPHelperVersion();

            // A null or empty stored version is sent as v=1.
            if (string.IsNullOrEmpty(bpHelperVersion))
                bpHelperVersion = "1"; //default version

            // Only the IISAPI server type builds a URL; any other type throws, and Download
            // catches this and reports UnknowError.
            if (_settings.GetServerType() == (int)EnumServerConnectionType.IISAPI)
            {
                strRetUrl = "http://" + _settings.GetServerAddress() + ":" + _settings.GetServerPort() + "/" + DalvoZa.Common.URI.URL_SERVICES_VD_PATH_IISAP + "/" + URI.URL_WEBSERVICE_IISAPI_NAME + "?" + "BPHelperDownload" + "&v=" + bpHelperVersion;
            }
            else
            {
                throw new NotImplementedException();
            }

            return strRetUrl;
        }

        #region Data Synchronization

        public static void DownloadAync(IApplicationSettings _appSettings, IBpHelperDownloaderCallBack _callback)
        {
            // The anonymous delegate captures the settings and callback. A new Thread is a
            // foreground thread by default, so it keeps the process alive until the download
            // finishes.
            ThreadStart s = delegate { ThreadMain(_appSettings, _callback); };
            Thread thread = new Thread(s);
            thread.Start();
        }

        private static void ThreadMain(IApplicationSettings _appSettings, IBpHelperDownloaderCallBack _callback)
        {
            try
            {
                BPHelperDownloader obj = new BPHelperDownloader(_appSettings);
                string version = string.Empty;

                DataCacheDownloadStatus ret = obj.Download(out version);
   
                if (_callback != null)
                {
                    // Called on the worker thread, not on the caller's thread, so a UI handler has
                    // to marshal to its own thread.
                    _callback.OnNewHelperDownloaded(ret, version);
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("BPHelperDownloader.ThreadMain", ex);
            }
        }
        #endregion
    }
}
