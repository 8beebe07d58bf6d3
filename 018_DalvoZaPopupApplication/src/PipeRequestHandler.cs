/*
 * Answers requests that arrive over a pipe channel in the WPF popup. HandleServerRequest decodes
 * the request body as ASCII, switches on the header's type, and fills in a response header and a
 * UTF-8 response body. Types 1, 2, 3, 5 and 6 get an immediate reply and are handed to a new
 * thread, where ThreadMain sends them on to server-setting changes, activity downloads or spooler
 * monitoring. Type 4 is answered on the calling thread with the current log file path. The worker
 * paths reach the running program through App.Current and never send their outcome back to the
 * pipe client, so their failures are only logged.
 */
using System;
using System.Text;
using System.Threading;
using System.Windows;
using System.Xml;
using System.IO;
using Newtonsoft.Json;
using DalvoZa.Net.Pipe;
using DalvoZa.Common;
using Cyvaro.FrameWork;
using Cyvaro.FrameWork.LogManagement;
using DalvoZa.DataCache;
using DalvoZa.PluginManagement;
using DalvoZa.Data;
namespace DalvoZa.Popup.Application
{
    /// <summary>
    /// Message format: header + data
    /// </summary>
    public class PipeRequestHandler
    {
        /// <summary>
        /// Message types
        /// </summary>
        const int MSG_ONCHANGE_SERVER_SETTINGS = 1;
        /// <summary>
        /// Message type codes are compared with PipeMessageHeader.type. Codes 1, 2, 3, 5 and 6 run
        /// on a worker thread, and 4 is answered inline.
        /// </summary>
        const int MS_ON_ACTIVITY_TYPE_NOTIFY = 2;
        const int MSG_ON_ACTIVITY_TYPE_NOTIFY_WITH_DATA = 3;
        const int MSG_ON_GET_LOGFILE_PATH = 4;
        const int MSG_ON_USER_NOTIFICATION = 5;
        const int MSG_ON_SPOOL_PRINT_MESSAGE = 6;
        /// <summary>
        /// The class has no fields, so one instance can answer any number of requests.
        /// </summary>
        public PipeRequestHandler()
          
        { }
        /// <summary>
        /// Returns 1 on every path except type 4, whose return value comes from
        /// HandleGetLogFileRequest. An unknown type leaves the default header built below and a
        /// null body. Exceptions are logged and never rethrown to the pipe layer.
        /// </summary>
        public short HandleServerRequest(PipeMessageHeader reqheader, byte[] reqdata, out PipeMessageHeader responseHeader, out byte[] responseData)
        {
            LogManager.Trace("PipeRequestHandler", TraceCategoryType.WPFPopup_PipeCOmmunication, "-- New request received--");
            // The header exists before the try block, so the fallback in the finally block only
            // runs when HandleGetLogFileRequest hands back a null header.
            responseHeader = new PipeMessageHeader();
            responseData = null;
            try
            {
                

                // A null header skips all processing, and the empty header and null body become
                // the reply.
                if (reqheader != null)
                {
                    string ReqData = string.Empty;
                    if (reqdata != null)
                    {
                        // ASCII decoding turns every byte above 0x7F into '?', so non-ASCII
                        // request text reaches the handlers changed. A null body stays an empty
                        // string.
                        ASCIIEncoding enc = new ASCIIEncoding();
                        ReqData = enc.GetString(reqdata);

                    }

                    switch (reqheader.type)
                    {
                        case MSG_ONCHANGE_SERVER_SETTINGS:
                        case MS_ON_ACTIVITY_TYPE_NOTIFY:
                        case MSG_ON_ACTIVITY_TYPE_NOTIFY_WITH_DATA:
                        case MSG_ON_USER_NOTIFICATION:
                        case MSG_ON_SPOOL_PRINT_MESSAGE:
                            responseHeader = new PipeMessageHeader();
                            responseHeader.type = reqheader.type;
                            string responseString = string.Empty;
                            // HandleRequest only starts a thread, so status 1 means the thread
                            // started. The handler's own result is logged on that thread and never
                            // reaches the client.
                            if (HandleRequest(reqheader.type, ReqData))
                            {
                                responseString = "success";
                                responseHeader.status = 1;
                            }
                            else
                            {
                                responseString = "failed unexpected error";
                                responseHeader.status = 0;
                            }
                            // The size is the UTF-8 byte count of the reply: 7 for "success" and
                            // 23 for "failed unexpected error".
                            responseData = UTF8Encoding.UTF8.GetBytes(responseString);
                            responseHeader.size = (uint)responseData.Length;
                            break;
                        case MSG_ON_GET_LOGFILE_PATH:
                            // This returns directly, but the finally block still runs afterwards
                            // and can replace a null header.
                            return HandleGetLogFileRequest(reqheader, reqdata, out responseHeader, out responseData);
                        
                    }
                }
            }
            catch(Exception ex)
            {
                LogManager.Trace("PipeRequestHandler.HandleServerRequest", ex);
            }
            finally
            {
                // This is reached when HandleGetLogFileRequest failed and left the header null.
                // The client then gets status 0 and "unexpected error" (16 bytes), while the
                // method still returns the 0 computed before the finally block ran.
                if (responseHeader == null)
                {
                    responseHeader = new PipeMessageHeader();
                    responseHeader.type = reqheader.type;
                    responseHeader.status = 0;
                    string responseString = "unexpected error";
                    responseData = UTF8Encoding.UTF8.GetBytes(responseString);
                    responseHeader.size = (uint)responseData.Length;
                }
            }


            return 1;
        }

        /// <summary>
        /// Both parameters are ignored. The method only asks the running Program to start its
        /// spooler-event activity monitor, on the worker thread that ThreadMain runs on.
        /// </summary>
        static void HandleSpoolPrintMessage(uint messageType, string data)
        {
            try
            {
                Program program = ((App)App.Current).ProgramInstance;

                program.CheckAndStartActivityMonitorForSpoolerEvents();
                
            }
            catch (Exception ex)
            {
                LogManager.Trace("HandleSpoolPrintMessage", ex);
            }
               
        }
       
        /// <summary>
        /// This is the body of each thread started by HandleRequest. Types outside the listed cases
        /// only produce the start and end trace lines. The catch stops an exception from escaping
        /// the thread, where it would end the process.
        /// </summary>
        static void ThreadMain(uint MessageType, string requestdata)
        {
            try
            {
                LogManager.Trace("PipeReqHandler", TraceCategoryType.WPFPopup_PipeCOmmunication, "-- new request thread created");


                switch (MessageType)
                {
                    case MSG_ONCHANGE_SERVER_SETTINGS:
                        HandleOnChanegServerSettingsRequest(requestdata);
                        break;
                    case MS_ON_ACTIVITY_TYPE_NOTIFY:
                    case MSG_ON_ACTIVITY_TYPE_NOTIFY_WITH_DATA:
                    case MSG_ON_USER_NOTIFICATION:
                        ProcessDownlaodActivity(MessageType, requestdata);
                        break;
                    case MSG_ON_SPOOL_PRINT_MESSAGE:
                        HandleSpoolPrintMessage(MessageType, requestdata);

                        break;
                  
                }

                LogManager.Trace("PipeReqHandler", TraceCategoryType.WPFPopup_PipeCOmmunication, "-- end pipehandler thread");

            }
            catch (Exception ex)
            {
                LogManager.Trace("PipeHandler.ThreadMain", ex);
            }

        }

       
        /// <summary>
        /// download new activity type begins.
        /// </summary>
        /// <param name="MessageType"></param>
        /// <param name="RequestData"></param>
        static void ProcessDownlaodActivity(uint MessageType, string RequestData)
        {
            // Gathers the server, port, user and server type from the request body. It starts an
            // activity download only when the named user matches the logged-on user.
            try
            {

                LogManager.Trace("PipeRequestHandler", TraceCategoryType.WPFPopup_PipeCOmmunication, "-- New request download activity type=" + MessageType.ToString());

                string dt = RequestData;
                // Percent escapes are undone before the split below, so an escaped ':' or '=' then
                // acts as a separator.
                RequestData = Uri.UnescapeDataString(dt);


                LogManager.Trace("PipeRequestHandler", TraceCategoryType.WPFPopup_PipeCOmmunication, "-- New request download activity data=" + RequestData);

                string server = string.Empty;
                string user = string.Empty;
                // 80 is the port used when no port is given in the colon format, or when the given
                // text is not a number.
                int Serverport = 80;
                string ClientType = string.Empty;
                string Servername = string.Empty;
                string Id = string.Empty;
                string url = string.Empty;
                string serverType = string.Empty;

                // Type 2 bodies are colon-separated key=value pairs with case-insensitive keys.
                // For example, "server=srv1:serverport=8080:user=u1" gives server srv1, port 8080
                // and user u1. Unknown keys and items without '=' are skipped, a repeated key
                // keeps its last value, and only the text between the first and second '=' becomes
                // the value. Type 3 matches neither branch, so user stays empty and the request
                // ends at the empty-user trace.
                if(MessageType == MS_ON_ACTIVITY_TYPE_NOTIFY)
                {
                    string[] values = RequestData.Split(new char[] { ':' } );
                    if (values != null && values.Length > 0 )
                    {
                        foreach (var v in values)
                        {
                            string[] vals = v.Split(new char[] { '=' });
                            if (vals != null && vals.Length > 1)
                            {
                                string val = vals[0].ToLower();
                                if (val == "server")
                                {
                                    server = vals[1];
                                }
                                else if (val == "serverport")
                                {
                                    try
                                    {
                                        // Non-numeric text throws here, and the port is reset to
                                        // 80 instead of dropping the whole request.
                                        Serverport = Convert.ToInt32(vals[1]);
                                    }
                                    catch (Exception ex)
                                    {
                                        LogManager.Trace("PipeRequestHandler.ProcessDownloadactivity_notify", ex);
                                        Serverport = 80;
                                    }
                                }
                                else if (val == "user")
                                {
                                    user = vals[1];
                                }
                                else if (val == "client")
                                {
                                    ClientType = vals[1];
                                }
                                else if (val == "servertype")
                                {
                                    serverType = vals[1];
                                }
                            }
                        }
                    }
                }
                else if (MessageType == MSG_ON_USER_NOTIFICATION)
                {
                    // Type 5 bodies are XML. Each element named notification, in any letter case,
                    // overwrites the fields, so the last one wins. GetAttribute gives null for a
                    // missing attribute, so user and serverType can end up null.
                    try
                    {
                        StringReader stringReader = new StringReader(RequestData);

                        XmlReaderSettings readerSettings = new XmlReaderSettings();
                        readerSettings.IgnoreComments = true;
                        readerSettings.IgnoreWhitespace = true;


                        XmlReader XmlRdr = XmlReader.Create(stringReader);

                        while (XmlRdr.Read())
                        {
                            if (XmlRdr.NodeType == XmlNodeType.Element)
                            {
                                if (XmlRdr.Name.ToLower() == "notification")
                                {
                                    Id = XmlRdr.GetAttribute("id");
                                    url = XmlRdr.GetAttribute("url");
                                    user = XmlRdr.GetAttribute("user");
                                    server = XmlRdr.GetAttribute("servername");
                                    string serverIp = XmlRdr.GetAttribute("serverip");
                                    string tmpport = XmlRdr.GetAttribute("serverport");
                                    

                                    try
                                    {
                                        // Convert.ToInt32 returns 0 for a missing (null)
                                        // serverport attribute. On non-numeric text it throws, and
                                        // the previous port value stays.
                                        Serverport = Convert.ToInt32(tmpport);
                                    }
                                    catch (Exception ex)
                                    {
                                        LogManager.Trace("PipeRequestHandler.DownloadActivity.UserNotifyRequest", ex);
                                    }
                                    serverType = XmlRdr.GetAttribute("servertype");

                                }
                                
                            }
                        }





                    }
                    catch (Exception ex)
                    {
                        // Malformed XML is logged here, but any fields read before the error are
                        // kept and still used below.
                        LogManager.Trace("pipereqhandler.ProcessDownlaodActivity", ex);
                    }
                }
                // Without a user, nothing is downloaded. This covers type 3, a type 2 body with no
                // user key, and XML without a usable user attribute.
                if (!string.IsNullOrEmpty(user))
                {
                    // dltype is 1 when a server type was given and 2 when it is missing or empty.
                    // The value is passed to DownloadAsync unchanged.
                    int dltype = 1;

                    if (string.IsNullOrEmpty(serverType))
                    {
                        dltype = 2;


                    }
                    // Both names are lowercased, so the match against the logged-on user ignores
                    // case. Requests naming any other user are only logged.
                    string uclu = MPUtility.GetCurrentLoggedOnUserName().ToLower();
                    user = user.ToLower();
                    if (user.ToLower() == uclu)
                    {
                        ActivityDownloader req = new ActivityDownloader();
                        Program program = ((App)App.Current).ProgramInstance;

                        // The UIController singleton, cast to IActivityDownloadCallback, is passed
                        // as the callback together with the parsed server, port and dltype. The
                        // trace after it records the server and port that were used.
                        req.DownloadAsync(dltype, server, Serverport, (DalvoZa.DataCache.IActivityDownloadCallback)UIController.Instance, false);
                        LogManager.Trace("PipeHandler.ActivityDownload", TraceCategoryType.WPFPopup_PipeCOmmunication, "request submitted to async processurl=" + server + ":" + Serverport.ToString());
                        

                    }
                    else
                    {
                        LogManager.Trace("Pipereqhandler.downloadactivity", TraceCategoryType.WPFPopup_PipeCOmmunication, "ignoring the request as it is not for teh current usercu=" + uclu + " requsr=" + user);
                    }

                }
                else
                {
                    LogManager.Trace("pipereqhandler.ProcessDownlaodActivity", TraceCategoryType.WPFPopup_PipeCOmmunication, "username is empty");
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("ProcessDownlaodActivity", ex);
            }
            

        }

       

        /// <summary>
        /// onchangeserversettings handler
        /// </summary>
        /// <param name="RequestData"></param>
        static void HandleOnChanegServerSettingsRequest(string RequestData)
        {
            // Parses the same colon-separated key=value format as type 2 but reads only server and
            // serverport. For example, "server=srv1:serverport=9000" leads to
            // OnChangeServerSettings("srv1", 9000).
            try
            {
                string serverName = string.Empty;
                // The port is kept as text, so an explicit empty value ("serverport=") fails the
                // check below and stops the change. An absent key keeps 80.
                string serverPort = "80";
                LogManager.Trace("HandleOnChanegServerSettingsRequest", TraceCategoryType.WPFPopup_PipeCOmmunication, "--New request received d=" + RequestData);
                string[] values = RequestData.Split(new char[] { ':' });
                foreach (var v in values)
                {
                    string[] vals = v.Split(new char[] { '=' });
                    if (vals != null && vals.Length > 1)
                    {
                        string val = vals[0].ToLower();
                        if (val == "server")
                        {
                            serverName = vals[1];
                        }
                        else if (val == "serverport")
                        {
                            serverPort = vals[1];
                        }
                    }
                }

                if (!string.IsNullOrEmpty(serverName) && !string.IsNullOrEmpty(serverPort))
                {
                    int port = 80;
                    try
                    {
                        // Non-numeric text leaves the port at 80, and the settings change still
                        // goes ahead.
                        port = Convert.ToInt32(serverPort);
                    }
                    catch (Exception ex)
                    {
                        LogManager.Trace("PortConversion", ex);
                    }

                    Program program = ((App)App.Current).ProgramInstance;
                    program.OnChangeServerSettings(serverName, port);
                }
                else
                {
                    LogManager.Trace("HandleOnChanegServerSettingsRequest", TraceCategoryType.Error, "Server name is invalid");
                }

            }
            catch (Exception ex)
            {
                LogManager.Trace("PipeRequhandler.HandleOnChanegServerSettingsRequest", ex);
            }
        }

        
       
        /// <summary>
        /// Handle the request . Executes as a thread.
        /// </summary>
        /// <param name="MessageID"></param>
        /// <param name="RequestData"></param>
        /// <returns></returns>
        bool HandleRequest(uint MessageID, string RequestData)
        {
            ThreadStart ts = null;
            // Starts one new thread per request to run ThreadMain, so HandleServerRequest can
            // reply without waiting for downloads or settings changes. The result is true once the
            // thread has started, and false only when creating or starting the thread throws. The
            // thread is not marked as a background thread, so it keeps the process alive until it
            // finishes.
            try
            {
                if (ts == null)
                {
                    // The delegate captures this call's MessageID and RequestData, so each thread
                    // works on the values of its own request.
                    ts = delegate()
                    {
                        ThreadMain(MessageID, RequestData);

                    };
                }

                ThreadStart t = ts;
                Thread startapp = new Thread(t);
                startapp.Start();
                

                return true;
            }
            catch (Exception ex)
            {
                LogManager.Trace("PipeRequestHandler.HandleRequest", ex);
            }

            return false;
        }
       

        /// <summary>
        /// Handlerequests for logfilepath
        /// </summary>
        /// <param name="reqheader"></param>
        /// <param name="reqdata"></param>
        /// <param name="responseHeader"></param>
        /// <param name="responseData"></param>
        /// <returns></returns>
        short HandleGetLogFileRequest(PipeMessageHeader reqheader, byte[] reqdata, out PipeMessageHeader responseHeader, out byte[] responseData)
        {
            // Ignores the request body and answers with the trace log's file name as UTF-8 text,
            // with status 1 and a size equal to its byte count. Encoding.GetBytes throws on a null
            // string, so a null LogFileName lands in the catch. The method then returns 0 with a
            // null header, which the finally block in HandleServerRequest replaces.
            responseData = null;
            responseHeader = null;
            try
            {
                string logfilepath = LogManager.LogFileName;
                responseHeader = new PipeMessageHeader();
                responseHeader.type = MSG_ON_GET_LOGFILE_PATH;
                responseHeader.status = 1;
                responseData = UTF8Encoding.UTF8.GetBytes(logfilepath);
                responseHeader.size = 0;
                if (responseData != null)
                {
                    responseHeader.size = (uint)responseData.Length;
                }
                LogManager.Trace("GetLogFilePathRequest", TraceCategoryType.WPFPopup_PipeCOmmunication, "filename=" + logfilepath);

                return 1;
            }
            catch (Exception ex)
            {
                LogManager.Trace("HandleGetLogFileRequest", ex);
            }

            return 0;
        }
    }
}
