using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Cyvaro.FrameWork;
using Cyvaro.FrameWork.LogManagement;
using DalvoZa.Common;
using DalvoZa.Common.PopupApplication;

namespace DalvoZa.PluginManagement
{
    /// <summary>
    /// Result of one plugin download.
    /// </summary>
    public class PluginDownloadResult
    {
        public EnumPluginDownloadStatus Status { get; set; }
    }

    /// <summary>
    /// Downloads one plugin package from the server (IISAPI, method URI.METHOD_PLUGINDOWNLOAD_IISAPI)
    /// and unpacks it into its own folder under the plugin download path. The server answers
    /// "no-update-available", "plugin-removed" or the package as a FileList (the BPHelper format).
    /// </summary>
    public class PluginDownloader
    {
        private readonly IApplicationSettings _settings;

        public PluginDownloader(IApplicationSettings settings)
        {
            _settings = settings;
        }

        /// <summary>
        /// version is the installed one; an empty version asks for the package whatever is
        /// installed.
        /// </summary>
        public PluginDownloadResult Download(string pluginId, string version)
        {
            PluginDownloadResult result = new PluginDownloadResult { Status = EnumPluginDownloadStatus.InternalError };
            try
            {
                string url = "http://" + _settings.GetServerAddress() + ":" + _settings.GetServerPort() + "/" + URI.URL_SERVICES_VD_PATH_IISAP + "/" + URI.URL_WEBSERVICE_IISAPI_NAME
                    + "?" + URI.METHOD_PLUGINDOWNLOAD_IISAPI + "&id=" + Uri.EscapeDataString(pluginId) + "&v=" + Uri.EscapeDataString(version ?? string.Empty);
                MPTHTTPCleint client = new MPTHTTPCleint();
                client.HTTPMethod = "POST";
                MPTHTTPCleint.MPTHTTPCleintResponse response = client.SendRequest(url, null);
                if (response == null || response.HttpStatusCode != HttpStatusCode.OK || response.ResponseData == null)
                {
                    LogManager.Trace("PluginDownloader.Download", TraceCategoryType.Error, "Failed to download plugin=" + pluginId);
                    result.Status = EnumPluginDownloadStatus.ErrorDownloading;
                    return result;
                }
                string text = Encoding.ASCII.GetString(response.ResponseData).Trim().ToLower();
                if (text == "no-update-available")
                    result.Status = EnumPluginDownloadStatus.NoUpdateAvailable;
                else if (text == "plugin-removed")
                    result.Status = EnumPluginDownloadStatus.PluginRemoved;
                else
                {
                    IList<ExternalPluginFile> files;
                    string downloadedVersion;
                    string installPath = Path.Combine(_settings.GetPluginDownloadPath(), pluginId);
                    result.Status = new PopupExternalPluginSerializer().DeSerilize(installPath, response.ResponseData, out files, out downloadedVersion)
                        ? EnumPluginDownloadStatus.NewVersionDownloaded : EnumPluginDownloadStatus.ErrorDownloading;
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("PluginDownloader.Download", ex);
            }
            return result;
        }
    }
}
