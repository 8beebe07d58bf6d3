/*
 * Fetches the pending activity list from a server's IIS endpoint, either on the caller's thread
 * through Download or on a new thread through DownloadAsync, which reports back to an
 * IActivityDownloadCallback. Both paths build the same query URL with BuildURL, send it with
 * MPTHTTPCleint, and pass a 200 response that carries data to ParseReseponse. ParseReseponse turns
 * the reply XML into an ActivityDispatchRequest and a DataCacheDownloadStatus. Any other response
 * counts as FailedToConnectServer, and exceptions are logged rather than thrown. The helpers are
 * static and keep no fields, so nothing is shared between calls beyond the arguments passed in.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Threading;
using System.Net;

using Cyvaro.FrameWork;
using Cyvaro.FrameWork.LogManagement;

using DalvoZa.Data;
using DalvoZa.Common;

namespace DalvoZa.DataCache
{
    public class ActivityDownloaderIISAPI : ActivityDownloaderBase
    {
        public ActivityDownloaderIISAPI()
            : base()
        {
        }

        /// <summary>
        /// Synchronous form. activities stays null unless ParseReseponse fills it. A null response,
        /// a status other than 200 or a missing body all give FailedToConnectServer, and an
        /// exception gives UnknowError.
        /// </summary>
        public override DataCacheDownloadStatus Download(string server, int serverPort, out ActivityDispatchRequest activities)
        {
            activities = null;
            try
            {

                string strURL = BuildURL(server, serverPort);
                byte[] requestBytes = null;
                
                MPTHTTPCleint httpClient = new MPTHTTPCleint();
                MPTHTTPCleint.MPTHTTPCleintResponse response = httpClient.SendRequest(strURL, requestBytes);
                if (response != null && response.HttpStatusCode == HttpStatusCode.OK && response.ResponseData != null)
                {
                    return ParseReseponse(response, out activities);
                }
                else
                {
                    return DataCacheDownloadStatus.FailedToConnectServer;
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("ActivityDownloaderIISAPI.Download", ex);
            }

            return DataCacheDownloadStatus.UnknowError;
        }

        /// <summary>
        /// Returns as soon as the worker thread starts. The result arrives later through callback,
        /// on that worker thread rather than the caller's. bIsManual is passed unchanged to the
        /// callback.
        /// </summary>
        public override void DownloadAsync(string strServer, int ServerPort,IActivityDownloadCallback callback,bool bIsManual)
        {
            try
            {
               // The anonymous delegate captures the four arguments so the new thread can run the
               // static AsyncThread with them.
               ThreadStart threadStartMethod = delegate { AsyncThread(strServer, ServerPort, callback, bIsManual); };
                // The thread keeps the default foreground setting, so a download in progress keeps
                // the process alive until it finishes.
                Thread thread = new Thread(threadStartMethod);

                thread.Start();

            }
            catch (Exception ex)
            {
                LogManager.Trace("ActivityDownloaderIISAPI.DownloadAsync", ex);
            }

        }

        /// <summary>
        /// Sends the same request as Download but reports the outcome to callback instead of
        /// returning it. LastActivityChecTime is updated only after a successful HTTP exchange, and
        /// before OnDownloadedActivity. If an exception is thrown before the callback runs, it is
        /// only logged and the callback is never called.
        /// </summary>
        static void AsyncThread(string strServer, int ServerPort, IActivityDownloadCallback callback,bool bIsManual)
        {
            try
            {

                string strURL = BuildURL(strServer, ServerPort);
                byte[] requestBytes = null;

                MPTHTTPCleint httpClient = new MPTHTTPCleint();
                MPTHTTPCleint.MPTHTTPCleintResponse response = httpClient.SendRequest(strURL, requestBytes);
                if (response != null && response.HttpStatusCode == HttpStatusCode.OK && response.ResponseData != null)
                {
                    ActivityDispatchRequest activities;
                    DataCacheDownloadStatus status= ParseReseponse(response, out activities);

                    if (callback != null)
                    {
                        // The timestamp records that the server answered, whatever status the
                        // parse produced.
                        callback.LastActivityChecTime(System.DateTime.Now);
                        callback.OnDownloadedActivity(status,activities,bIsManual); ;
                    }

                }
                else
                {
                    if (callback != null)
                    {
                        callback.OnDownloadedActivity(DataCacheDownloadStatus.FailedToConnectServer, null,bIsManual);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("ActivityDownloaderIISAPI.AsyncThread", ex);
            }
        }


        static string BuildURL(string strServer, int Port)
        {

            long fileTime = System.DateTime.Now.ToFileTimeUtc();
            string strURL = "http://" + strServer + ":" + Port.ToString() + "/" + URI.URL_SERVICES_VD_PATH_IISAP + "/" + URI.URL_WEBSERVICE_IISAPI_NAME + "?";
            strURL += URI.METHDO_GETPENDINGJOBS_IISAPI + "&";
            string strParms = "user=" + Cyvaro.FrameWork.MPUtility.GetCurrentLoggedOnUserName() + ":" + "host="
                    + System.Net.Dns.GetHostName() + ":" + "ip=" + Cyvaro.FrameWork.MPUtility.GetHostIPAddress();
            strParms += ":t=" + fileTime.ToString();  
            strURL += strParms;
            LogManager.TraceEx("Downlaod>Activity url", strURL);
            return strURL;
        }

        /// <summary>
        /// Decodes the body as ISO-8859-1, one character per byte, then scans for reply elements. A
        /// reply with status "success" in any case and count "0" gives NoUpdateAvailable. Non-empty
        /// inner XML is deserialized into activitiy, and a non-empty List gives NewCacheDownloaded.
        /// An empty reply that is not a no-update answer gives FailedtoParseCache, and a body with
        /// no reply element leaves UnknowError. For example, a "success" reply with count "2" and
        /// two items inside gives NewCacheDownloaded.
        /// </summary>
        static DataCacheDownloadStatus ParseReseponse(MPTHTTPCleint.MPTHTTPCleintResponse response, out ActivityDispatchRequest activitiy )
        {
            activitiy = null;
            DataCacheDownloadStatus status = DataCacheDownloadStatus.UnknowError;
            try
            {
                
                string xmlResponse = Encoding.GetEncoding("iso-8859-1").GetString(response.ResponseData);
                if (!string.IsNullOrEmpty(xmlResponse))
                {
                    LogManager.TraceEx("activity.ParseReseponse", "response length " + xmlResponse.Length);
                    System.IO.StringReader stringReader = new System.IO.StringReader(xmlResponse);
                    System.Xml.XmlReaderSettings xmlReaderSettings = new System.Xml.XmlReaderSettings();
                    xmlReaderSettings.IgnoreComments = true;
                    xmlReaderSettings.IgnoreWhitespace = true;
                    System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(stringReader);
                    while (xmlReader.Read())
                    {
                        if (xmlReader.NodeType == System.Xml.XmlNodeType.Element && xmlReader.Name == "reply")
                        {
                            string status_Response = xmlReader.GetAttribute("status");
                            string iCount = xmlReader.GetAttribute("count");
                            string error = xmlReader.GetAttribute("error");
                            // If a reply has no status attribute, ToLower throws, and the outer
                            // catch turns that into UnknowError.
                            if (status_Response.ToLower() == "success" && iCount == "0")
                            {
                                status = DataCacheDownloadStatus.NoUpdateAvailable;
                            }
                            
                            // ReadInnerXml also moves the reader past this reply, so the loop
                            // resumes after it. Each further reply element is handled the same way
                            // and may change status and activitiy again.
                            string strActivityXml = xmlReader.ReadInnerXml();
                            if (!string.IsNullOrEmpty(strActivityXml))
                            {
                                LogManager.TraceEx("activity.ParseReseponse", "xml length=" + strActivityXml.Length);
                                try
                                {
                                    // If the list deserializes but is empty, activitiy stays set
                                    // while status keeps its earlier value, for example
                                    // NoUpdateAvailable when count was "0".
                                    activitiy = strActivityXml.FromXMLToObject<ActivityDispatchRequest>();
                                    if (activitiy != null && activitiy.List != null && activitiy.List.Count > 0)
                                    {
                                        status = DataCacheDownloadStatus.NewCacheDownloaded;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    LogManager.Trace("ParseActivity", ex);
                                    LogManager.Trace("ParseActivity", TraceCategoryType.Transactional, "xml=",strActivityXml);
                                }

                            }
                            else if (status != DataCacheDownloadStatus.NoUpdateAvailable)
                            {
                                status = DataCacheDownloadStatus.FailedtoParseCache;
                            }


                        }
                     }
                 }
                return status;
            }
            catch (Exception ex)
            {
                LogManager.Trace("ParseReseponse", ex);
            }

            return DataCacheDownloadStatus.UnknowError;
        }

    }
}
