using DalvoZa.LogManagement;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;

namespace Abacus.RemoteAgent
{
    /// <summary>
    /// Reads the agent's request from its command line and hands it to ProgramManager.HandleRequest.
    /// The request is one argument: base64 of "op=X|p1=..|p2=.." (as the popup host starts the
    /// agent), or a browser call "abacusremoteop://X?p1=..&amp;p2=.." whose unnamed query values
    /// fill p1, p2, ... in their order.
    /// </summary>
    public class CommandlineRequestHandler
    {
        private const string remoteOpText = "abacusremoteop://";
        private readonly ReadOnlyCollection<string> _args;

        public CommandlineRequestHandler(ReadOnlyCollection<string> args)
        {
            _args = args;
        }

        public void Process()
        {
            Dictionary<string, string> requestParams = GetParams();
            // A missing op reaches HandleRequest as an unknown one, which ends the process with 99.
            ProgramManager.Instance.HandleRequest(Param(requestParams, "op"), Param(requestParams, "p1"), Param(requestParams, "p2"),
                Param(requestParams, "p3"), Param(requestParams, "p4"), Param(requestParams, "p5"), Param(requestParams, "p6"),
                Param(requestParams, "p7"), Param(requestParams, "p8"));
        }

        /// <summary>
        /// The request's values by name ("op", "p1".."p8"); empty when the argument is not a request.
        /// </summary>
        public Dictionary<string, string> GetParams()
        {
            Dictionary<string, string> requestParams = new Dictionary<string, string>();
            try
            {
                string request = null;
                if (_args != null)
                    foreach (string arg in _args)
                        if (!string.IsNullOrWhiteSpace(arg)) { request = arg.Trim().Trim('"'); break; }
                if (request == null)
                    return requestParams;
                if (request.StartsWith(remoteOpText, StringComparison.OrdinalIgnoreCase))
                    ParseUrl(request.Substring(remoteOpText.Length), requestParams);
                else
                {
                    foreach (string pair in Encoding.UTF8.GetString(Convert.FromBase64String(request)).Split('|'))
                    {
                        int eq = pair.IndexOf('=');
                        if (eq > 0)
                            requestParams[pair.Substring(0, eq).Trim()] = pair.Substring(eq + 1);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "CommandlineRequestHandler.GetParams : invalid request.");
                requestParams.Clear();
            }
            return requestParams;
        }

        private static void ParseUrl(string url, Dictionary<string, string> requestParams)
        {
            int query = url.IndexOf('?');
            requestParams["op"] = Uri.UnescapeDataString((query < 0 ? url : url.Substring(0, query)).Trim('/'));
            if (query < 0)
                return;
            List<string> unnamed = new List<string>();
            foreach (string pair in url.Substring(query + 1).Split('&'))
            {
                int eq = pair.IndexOf('=');
                string name = eq < 0 ? pair : pair.Substring(0, eq);
                string value = eq < 0 ? string.Empty : Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
                if (name.Length == 2 && name[0] == 'p' && char.IsDigit(name[1]))
                    requestParams[name] = value;
                else if (name.Length > 0)
                    unnamed.Add(value);
            }
            int next = 1;
            foreach (string value in unnamed)
            {
                while (requestParams.ContainsKey("p" + next)) next++;
                requestParams["p" + next] = value;
            }
        }

        private static string Param(Dictionary<string, string> requestParams, string name)
        {
            string value;
            return requestParams.TryGetValue(name, out value) ? value : string.Empty;
        }
    }
}
