using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using DalvoZa.Common;
using DalvoZa.LogManagement;
using DalvoZa.Popup.Service.TrackingRQM;

namespace DalvoZa.Popup.Service.HTTPServer
{
    /// <summary>
    /// Answers the service's routes on the popup port (http://host:PopupPort/&lt;route&gt;). A route
    /// without a handler gets the listener's default answer.
    /// </summary>
    public class PopupServiceRequestHandler : IDalvoZaHttpListenerHandler
    {
        private const string DefaultResponse = "Failed  internal server error";
        private const string RemoteAgentConsoleExe = "Abacus.RemoteAgent.Console.exe";
        private const string DeviceStatusFileFormat = "{0}_RQMDeviceStatus.xml";
        private const string PrinterStatsFileName = "PrinterStats.ini";

        public void OnNewRequest(HttpListenerContext context)
        {
            string route = context.Request.Url.AbsolutePath.Trim('/');
            LogHelper.LogDebug("PopupServiceRequestHandler: {0} /{1}", context.Request.HttpMethod, route);
            try
            {
                if (IsRoute(route, Constants.HTTPREQUEST_ABACUS_REMOTEAGENT))
                    StartRemoteAgentConsole(context);
                else if (IsRoute(route, Constants.HTTPREQUEST_ABACUS_REMOTEAGENT_INVOKEONUSERSESSION))
                    InvokeOnUserSession(context);
                else if (IsRoute(route, Constants.HTTPREQUEST_ABACUS_SYNCDEVICE))
                    SyncDevice(context);
                else if (IsRoute(route, Constants.HTTPREQUEST_ABACUS_RQMGETDEVICELIST))
                    SendDeviceList(context);
                else if (IsRoute(route, Constants.HTTPREQUEST_ABACUS_RQMSETTINGSCHANGE))
                {
                    ServiceApplication.Instance.ApplySettingsChange();
                    Respond(context, HttpStatusCode.OK, "OK");
                }
                else if (IsRoute(route, Constants.HTTPREQUEST_ABACUS_RQMAGENTUPDATE))
                {
                    if (ServiceApplication.Instance.UpdateRemoteAgent())
                        Respond(context, HttpStatusCode.OK, "OK");
                    else
                        Respond(context, HttpStatusCode.NotFound, "Failed: no remote agent package");
                }
                else if (IsRoute(route, Constants.HTTPREQUEST_ABACUS_NOTIFYPOPUPAFTEREACHPRINT) || IsRoute(route, Constants.HTTPREQUEST_ABACUS_NOTIFYPOPUPRQMJOBSTORESAVED))
                    OnPrintNotification(context, route);
                else
                {
                    LogHelper.LogError("no handler for /{0}.. sending default response", route);
                    Respond(context, HttpStatusCode.OK, DefaultResponse);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "PopupServiceRequestHandler: /{0} failed.", route);
                Respond(context, HttpStatusCode.InternalServerError, DefaultResponse);
            }
        }

        /// <summary>
        /// POST action=&lt;console action&gt;&amp;data=&lt;data encrypted with ExtensionClass.Encript&gt;:
        /// starts the remote agent's console with the two, as its command line wants them.
        /// </summary>
        private void StartRemoteAgentConsole(HttpListenerContext context)
        {
            NameValueCollection form = ReadForm(context.Request);
            string action = form["action"];
            string data = form["data"];
            if (string.IsNullOrEmpty(action) || string.IsNullOrEmpty(data))
            {
                Respond(context, HttpStatusCode.BadRequest, "Failed: action and data are needed");
                return;
            }
            string consolePath = Path.Combine(ServiceApplication.Instance.GetRemoteAgentPath(), RemoteAgentConsoleExe);
            ProcessStartInfo startInfo = new ProcessStartInfo(consolePath, string.Format("\"{0}\" \"{1}\"", action, data))
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                WorkingDirectory = Path.GetDirectoryName(consolePath)
            };
            LogHelper.LogInformation("Starting remote agent console, action {0}.", action);
            using (Process.Start(startInfo))
            {
            }
            Respond(context, HttpStatusCode.OK, "OK");
        }

        /// <summary>
        /// POST data=&lt;command line encrypted with ExtensionClass.Encript&gt;: runs the command
        /// hidden in each active user session.
        /// </summary>
        private void InvokeOnUserSession(HttpListenerContext context)
        {
            string data = ReadForm(context.Request)["data"];
            if (string.IsNullOrEmpty(data))
            {
                Respond(context, HttpStatusCode.BadRequest, "Failed: data is needed");
                return;
            }
            string commandLine = ExtensionClass.Decript(data);
            int sessions = 0;
            foreach (WindowsUserSession session in new WinOSHelper().QueryWindowsSessions(string.Empty, true))
            {
                NativeMethods.LaunchProcess(1, commandLine, session.SessionID);
                sessions++;
            }
            if (sessions > 0)
                Respond(context, HttpStatusCode.OK, "OK");
            else
                Respond(context, HttpStatusCode.NotFound, "Failed: no active user session");
        }

        private void SyncDevice(HttpListenerContext context)
        {
            if (new RQMTrackConnector().SyncDevice())
                Respond(context, HttpStatusCode.OK, "OK");
            else
                Respond(context, HttpStatusCode.ServiceUnavailable, "Failed: the tracking client does not answer");
        }

        /// <summary>
        /// GET ?key=&lt;Encript("00_" + user)&gt;: the printer diagnostic page of that user, from the
        /// tracking client's files in the TrackingRQM folder: the user's device status
        /// (&lt;user&gt;_RQMDeviceStatus.xml, a list of RQMDeviceStatus) and the printer statistics
        /// (PrinterStats.ini).
        /// </summary>
        private void SendDeviceList(HttpListenerContext context)
        {
            string user = GetUserFromKey(context.Request.QueryString["key"]);
            if (user == null)
            {
                Respond(context, HttpStatusCode.Unauthorized, "Failed: invalid key");
                return;
            }
            string trackingPath = ServiceApplication.Instance.GetTrackingRQMPath();
            string deviceStatusFile = Path.Combine(trackingPath, string.Format(DeviceStatusFileFormat, user));
            List<RQMDeviceStatus> devices = File.Exists(deviceStatusFile)
                ? File.ReadAllText(deviceStatusFile).FromXMLToObject<List<RQMDeviceStatus>>()
                : null;
            List<PrinterStats> stats = new PrinterStatsHelper().ReadFile(Path.Combine(trackingPath, PrinterStatsFileName));
            Respond(context, HttpStatusCode.OK, BuildDeviceListPage(user, devices ?? new List<RQMDeviceStatus>(), stats), "text/html");
        }

        /// <summary>
        /// The user of a key that decrypts to "00_&lt;user&gt;"; null for any other key.
        /// </summary>
        private static string GetUserFromKey(string key)
        {
            string plainText;
            try
            {
                plainText = ExtensionClass.Decript(key);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("PopupServiceRequestHandler: key does not decrypt. {0}", ex.Message);
                return null;
            }
            if (!plainText.StartsWith("00_") || plainText.Length == 3)
                return null;
            string user = plainText.Substring(3);
            return user.IndexOfAny(Path.GetInvalidFileNameChars()) < 0 ? user : null;
        }

        private static string BuildDeviceListPage(string user, List<RQMDeviceStatus> devices, List<PrinterStats> stats)
        {
            StringBuilder page = new StringBuilder();
            page.Append("<html><head><meta charset=\"utf-8\"><title>Printer diagnostic</title></head><body>");
            page.AppendFormat("<h2>Printer diagnostic: {0}</h2><table border=\"1\">", WebUtility.HtmlEncode(user));
            AppendRow(page, "th", "Queue", "Installed", "Permission", "Tracking", "Print retrieval", "Rule based printing",
                "Print validation", "Monitor type", "Jobs", "Last job", "Last job date", "Last error");
            foreach (RQMDeviceStatus device in devices)
            {
                PrinterStats stat = stats.FirstOrDefault(s => string.Equals(s.QueueName, device.QueueName, StringComparison.OrdinalIgnoreCase)) ?? new PrinterStats();
                AppendRow(page, "td", device.QueueName, YesNo(device.Installed), YesNo(device.HavePermission), YesNo(device.Tracking),
                    YesNo(device.PrintRetrieval), YesNo(device.RulebasedPrinting), YesNo(device.PrintValidation), device.MonitorType,
                    stat.JobCount.ToString(), stat.LastJobName, stat.LastJobDate, stat.LastError);
            }
            if (devices.Count == 0)
                page.Append("<tr><td colspan=\"12\">No printers found.</td></tr>");
            page.Append("</table></body></html>");
            return page.ToString();
        }

        private static void AppendRow(StringBuilder page, string cellTag, params string[] cells)
        {
            page.Append("<tr>");
            foreach (string cell in cells)
                page.AppendFormat("<{0}>{1}</{0}>", cellTag, WebUtility.HtmlEncode(cell ?? string.Empty));
            page.Append("</tr>");
        }

        private static string YesNo(bool value)
        {
            return value ? "Yes" : "No";
        }

        /// <summary>
        /// From the tracking client, with a TrackPostPrintRequest as XML: uploads the waiting spool
        /// files before answering.
        /// </summary>
        private void OnPrintNotification(HttpListenerContext context, string route)
        {
            TrackPostPrintRequest request = null;
            try
            {
                request = ReadBody(context.Request).FromXMLToObject<TrackPostPrintRequest>();
            }
            catch (InvalidOperationException ex)
            {
                LogHelper.LogError("PopupServiceRequestHandler: /{0} with an invalid request. {1}", route, ex.Message);
            }
            if (request == null)
            {
                Respond(context, HttpStatusCode.BadRequest, "Failed: invalid request");
                return;
            }
            LogHelper.LogInformation("/{0}: device {1}, user {2}.", route, request.DeviceName, request.UserName);
            new RQMSpoolFileUploader(ServiceApplication.Instance.CurrentSettings).UploadSpoolFiles(request);
            Respond(context, HttpStatusCode.OK, "OK");
        }

        private static bool IsRoute(string route, string name)
        {
            return string.Equals(route, name, StringComparison.OrdinalIgnoreCase);
        }

        private static string ReadBody(HttpListenerRequest request)
        {
            using (StreamReader reader = new StreamReader(request.InputStream, request.ContentEncoding ?? Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        private static NameValueCollection ReadForm(HttpListenerRequest request)
        {
            return HttpUtility.ParseQueryString(ReadBody(request));
        }

        private static void Respond(HttpListenerContext context, HttpStatusCode status, string text, string contentType = "text/plain")
        {
            try
            {
                byte[] body = Encoding.UTF8.GetBytes(text);
                context.Response.StatusCode = (int)status;
                context.Response.ContentType = contentType + "; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "PopupServiceRequestHandler: unable to answer.");
            }
        }
    }
}
