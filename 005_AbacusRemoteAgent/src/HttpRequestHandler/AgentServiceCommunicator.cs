using Abacus.RemoteAgent;
using DalvoZa.Common;
using DalvoZa.LogManagement;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;

namespace Abacus.RemoteAgent.HttpRequestHandler
{
    /// <summary>
    /// Asks the local popup service (127.0.0.1, the popup port) for privileged work: POST
    /// /remoteagent with action=&lt;console action&gt;&amp;data=&lt;Encript(data)&gt; starts the remote
    /// console, POST /RJinvokeonusersession with data=&lt;Encript(command)&gt; runs a command in the
    /// user's session. True when the service accepted the request.
    /// </summary>
    public class AgentServiceCommunicator
    {
        private readonly RuntimeSettingsConfig _settings;

        public AgentServiceCommunicator(RuntimeSettingsConfig settings)
        {
            _settings = settings;
        }

        public bool NotifyAgent(UpdateServiceType serviceType, string data)
        {
            try
            {
                Dictionary<string, string> form = new Dictionary<string, string>();
                string route = Constants.HTTPREQUEST_ABACUS_REMOTEAGENT_INVOKEONUSERSESSION;
                if (serviceType != UpdateServiceType.RJinvokeonusersession)
                {
                    route = Constants.HTTPREQUEST_ABACUS_REMOTEAGENT;
                    form.Add("action", serviceType.ToString());
                }
                form.Add("data", data.AsString().Encript());
                HttpStatusCode status = LocalServiceClient.Post(_settings, route, new FormUrlEncodedContent(form), null);
                if (status == HttpStatusCode.OK)
                    return true;
                LogHelper.LogError("AgentServiceCommunicator.NotifyAgent : {0} refused. Status: {1}", serviceType, status);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "AgentServiceCommunicator.NotifyAgent : {0} failed.", serviceType);
            }
            return false;
        }
    }

    /// <summary>
    /// Posts to the popup service on this machine, never through a proxy.
    /// </summary>
    internal static class LocalServiceClient
    {
        public static HttpStatusCode Post(RuntimeSettingsConfig settings, string route, HttpContent content, IDictionary<string, string> headers)
        {
            string url = string.Format("{0}://{1}:{2}/{3}", settings.UseSSL ? "https" : "http", "127.0.0.1", settings.PopupPort, route);
            using (HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false }))
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url) { Content = content })
            {
                client.Timeout = TimeSpan.FromSeconds(60);
                if (headers != null)
                    foreach (KeyValuePair<string, string> header in headers)
                        request.Headers.Add(header.Key, header.Value);
                using (HttpResponseMessage response = client.SendAsync(request).Result)
                    return response.StatusCode;
            }
        }
    }
}
