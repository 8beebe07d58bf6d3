using System;
using System.Collections;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

using Cyvaro.FrameWork;
using Cyvaro.FrameWork.LogManagement;

using DalvoZa.Common;
using DalvoZa.Common.PopupApplication;
using DalvoZa.Data;

namespace DalvoZa.DataCache
{
    /// <summary>
    /// Sends billed or cancelled activities back to the server. The activities_request is posted
    /// (IISAPI, method URI.METHOD_UPLOADACTIVITY_IISAPI) on a worker thread; the server answers
    /// &lt;reply status="success|failed" error=".."&gt;&lt;activity id=".." status="success|failed"/&gt;...&lt;/reply&gt;.
    /// </summary>
    public class ActivityUploader
    {
        /// <summary>
        /// The callback may be null. It receives the request, a table of activity id to bool
        /// (accepted), the overall result and the error text.
        /// </summary>
        public static void UploadActivity(IApplication app, ActivityDispatchRequest request, IActivityUploaderCallback callback)
        {
            try
            {
                string server = app.GetServerAddress();
                int port = app.GetServerPort();
                ThreadStart threadStart = delegate { Upload(server, port, request, callback); };
                Thread thread = new Thread(threadStart);
                thread.Start();
            }
            catch (Exception ex)
            {
                LogManager.Trace("ActivityUploader.UploadActivity", ex);
            }
        }

        static void Upload(string server, int port, ActivityDispatchRequest request, IActivityUploaderCallback callback)
        {
            Hashtable results = new Hashtable();
            bool status = false;
            string error = string.Empty;
            try
            {
                string url = "http://" + server + ":" + port.ToString() + "/" + URI.URL_SERVICES_VD_PATH_IISAP + "/" + URI.URL_WEBSERVICE_IISAPI_NAME + "?" + URI.METHOD_UPLOADACTIVITY_IISAPI;
                byte[] requestBytes = Encoding.UTF8.GetBytes(request.ToXml());
                MPTHTTPCleint client = new MPTHTTPCleint();
                client.HTTPMethod = "POST";
                client.AddRequestHeader("Content-Type", "text/xml");
                MPTHTTPCleint.MPTHTTPCleintResponse response = client.SendRequest(url, requestBytes);
                if (response != null && response.HttpStatusCode == HttpStatusCode.OK && response.ResponseData != null)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(Encoding.UTF8.GetString(response.ResponseData));
                    XmlElement reply = doc.DocumentElement;
                    status = reply.GetAttribute("status") == "success";
                    error = reply.GetAttribute("error");
                    foreach (XmlElement activity in reply.GetElementsByTagName("activity"))
                    {
                        results[activity.GetAttribute("id")] = activity.GetAttribute("status") == "success";
                    }
                }
                else
                {
                    error = response != null ? response.ErrorMessage : "no response";
                    LogManager.Trace("ActivityUploader.Upload", TraceCategoryType.Error, "Failed to upload activities error=" + error);
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
                LogManager.Trace("ActivityUploader.Upload", ex);
            }
            if (callback != null)
            {
                callback.OnCompleteUpload(request, results, status, error);
            }
        }
    }
}
