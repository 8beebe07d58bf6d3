// Stand-in for the Abacus server, which can't be had: the HttpListener host and its route table.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace AbacusServer
{
    /// <summary>One HTTP request as a route handler sees it.</summary>
    public class StandInRequest
    {
        public HttpListenerRequest Http;
        /// <summary>The first query token, the method of an ISAPI call ("GetDataCacheEx").</summary>
        public string Method = string.Empty;
        /// <summary>The key=value pairs after the method, split on '&amp;' and ':'.</summary>
        public Dictionary<string, string> Params = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public byte[] Body;

        public string Param(string name)
        {
            string value;
            return Params.TryGetValue(name, out value) ? value : string.Empty;
        }
    }

    public delegate void RouteHandler(StandInRequest request, HttpListenerResponse response);

    /// <summary>
    /// Listens on http://127.0.0.1:{port}/ and dispatches each request on its path and, for ISAPI
    /// calls, on the first query token. Routes are added with AddRoute, one handler each.
    /// </summary>
    public class StandInServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, RouteHandler> _routes = new Dictionary<string, RouteHandler>(StringComparer.OrdinalIgnoreCase);
        private Thread _thread;

        public StandInServer(int port, string dataFolder)
        {
            BaseAddress = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(BaseAddress);
            Isapi = new IsapiService(dataFolder);
            Isapi.Register(this);
            new RepositoryService(dataFolder).Register(this);
            PopupApplication = new PopupApplicationService(dataFolder);
            PopupApplication.Register(this);
            new WebServicesApi(dataFolder).Register(this);
            new UploadHost(dataFolder).Register(this);
            PopupEx = new PopupExService(dataFolder);
            PopupEx.Register(this);
            new RemotePrintService(dataFolder).Register(this);
        }

        public string BaseAddress { get; private set; }

        /// <summary>The ISAPI data-cache service and what clients sent it.</summary>
        public IsapiService Isapi { get; private set; }

        /// <summary>The popup application's other ISAPI calls and what it sent.</summary>
        public PopupApplicationService PopupApplication { get; private set; }

        /// <summary>The popup web service (api/PopupEx) and what clients sent it.</summary>
        public PopupExService PopupEx { get; private set; }

        /// <summary>path is the URL path ("/abacus/abacusisapi.dll"); method the first query token, or null for any.</summary>
        public void AddRoute(string path, string method, RouteHandler handler)
        {
            _routes[RouteKey(path, method)] = handler;
        }

        public void Start()
        {
            _listener.Start();
            _thread = new Thread(Listen) { IsBackground = true };
            _thread.Start();
        }

        public void Dispose()
        {
            if (_listener.IsListening)
                _listener.Stop();
            _listener.Close();
        }

        private static string RouteKey(string path, string method)
        {
            return path.TrimEnd('/') + "?" + (method ?? string.Empty);
        }

        private void Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            try
            {
                StandInRequest request = Parse(context.Request);
                RouteHandler handler;
                if (_routes.TryGetValue(RouteKey(context.Request.Url.AbsolutePath, request.Method), out handler)
                    || _routes.TryGetValue(RouteKey(context.Request.Url.AbsolutePath, null), out handler))
                {
                    handler(request, response);
                }
                else
                {
                    Reply(response, 404, "no route", Encoding.ASCII);
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("AbacusServer: " + ex);
                try { Reply(response, 500, ex.Message, Encoding.ASCII); } catch (Exception) { }
            }
            finally
            {
                try { response.Close(); } catch (Exception) { }
            }
        }

        private static StandInRequest Parse(HttpListenerRequest http)
        {
            StandInRequest request = new StandInRequest { Http = http };
            string query = http.Url.Query.TrimStart('?');
            string[] parts = query.Split(new[] { '&', ':' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < parts.Length; i++)
            {
                int eq = parts[i].IndexOf('=');
                if (i == 0 && eq < 0)
                    request.Method = Uri.UnescapeDataString(parts[i]);
                else if (eq > 0)
                    request.Params[Uri.UnescapeDataString(parts[i].Substring(0, eq))] = Uri.UnescapeDataString(parts[i].Substring(eq + 1));
            }
            using (MemoryStream body = new MemoryStream())
            {
                if (http.HasEntityBody)
                    http.InputStream.CopyTo(body);
                request.Body = body.ToArray();
            }
            return request;
        }

        public static void Reply(HttpListenerResponse response, int status, string text, Encoding encoding)
        {
            Reply(response, status, encoding.GetBytes(text ?? string.Empty));
        }

        public static void Reply(HttpListenerResponse response, int status, byte[] data)
        {
            response.StatusCode = status;
            response.ContentLength64 = data.Length;
            response.OutputStream.Write(data, 0, data.Length);
        }
    }
}
