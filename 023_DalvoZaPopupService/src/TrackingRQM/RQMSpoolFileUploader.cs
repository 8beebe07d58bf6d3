using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using DalvoZa.Business.Entity.DC;
using DalvoZa.Common;
using DalvoZa.LogManagement;
using DalvoZa.Popup.Data;

namespace DalvoZa.Popup.Service.TrackingRQM
{
    /// <summary>
    /// When jobs are kept in the server, uploads the spool files that the tracking client leaves in
    /// RQMSplTempPath to the Abacus server. A file whose upload failed is put in
    /// RQMSpoolFileUploadFailedQueue and is not tried again until that entry expires. A file kept in
    /// the client after its upload is not uploaded again.
    /// </summary>
    public class RQMSpoolFileUploader
    {
        private const string UploadRoute = "AbacusWebServices/api/RemotePrint/UploadRQMSpoolFile";
        private static readonly ConcurrentDictionary<string, bool> _uploadedKeptFiles = new ConcurrentDictionary<string, bool>();
        private readonly MellaTiaSettings _settings;

        public RQMSpoolFileUploader(MellaTiaSettings settings)
        {
            _settings = settings;
        }

        public void UploadSpoolFiles(TrackPostPrintRequest request)
        {
            if (!_settings.RQMKeepJobInServer || !Directory.Exists(_settings.RQMSplTempPath))
                return;

            foreach (string spoolFile in Directory.GetFiles(_settings.RQMSplTempPath))
            {
                string key = Path.GetFileName(spoolFile);
                if (_uploadedKeptFiles.ContainsKey(spoolFile))
                    continue;
                if (RQMSpoolFileUploadFailedQueue.GetCachedItem<string>(key) != null)
                {
                    LogHelper.LogInformation("RQMSpoolFileUploader: upload of {0} failed lately, held back.", key);
                    continue;
                }

                bool uploaded = Upload(spoolFile, request);
                if (uploaded)
                {
                    if (!_settings.RQMKeepJobInClient)
                        File.Delete(spoolFile);
                    else
                        _uploadedKeptFiles[spoolFile] = true;
                }
                else
                {
                    RQMSpoolFileUploadFailedQueue.SetCachedItem(key, spoolFile);
                }

                if (_settings.RQMShowJobUploadProgress)
                    NotifyHost(key, uploaded);
            }
        }

        private bool Upload(string spoolFile, TrackPostPrintRequest request)
        {
            string url = string.Format("{0}://{1}:{2}/{3}", _settings.UseSSL ? "https" : "http", _settings.AbacusServerAddress, _settings.AbacusServerPort, UploadRoute);
            try
            {
                using (HttpClient client = new HttpClient())
                using (MultipartFormDataContent content = new MultipartFormDataContent())
                {
                    content.Add(new StringContent(request.DeviceName ?? string.Empty), "devicename");
                    content.Add(new StringContent(request.UserName ?? string.Empty), "username");
                    content.Add(new ByteArrayContent(File.ReadAllBytes(spoolFile)), "file", Path.GetFileName(spoolFile));
                    using (HttpResponseMessage response = client.PostAsync(url, content).Result)
                    {
                        if (response.IsSuccessStatusCode)
                            return true;
                        LogHelper.LogError("RQMSpoolFileUploader: upload of {0} to {1} failed with {2}.", spoolFile, url, response.StatusCode);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "RQMSpoolFileUploader: upload of {0} to {1} failed.", spoolFile, url);
            }
            return false;
        }

        private static void NotifyHost(string spoolFileName, bool uploaded)
        {
            PopupMessage popupMessage = new PopupMessage { MessageList = new List<PluginMessage>() };
            PluginMessage pluginMessage = new PluginMessage { PluginID = Constants.PopupHostID, MessageList = new List<Message>() };
            pluginMessage.MessageList.Add(new Message
            {
                PluginId = Constants.PopupHostID,
                Type = MessageType.System,
                Command = Constants.PopupHostMessage_RQMSpoolFileUploadStatus,
                Data = string.Format("{0}|{1}", spoolFileName, uploaded)
            });
            popupMessage.MessageList.Add(pluginMessage);
            Task.Factory.StartNew(() => new PipeHelper().ProcessMessage(popupMessage));
        }
    }
}
