using DalvoZa.Common;
using DalvoZa.Popup.Data;
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using Tests.Shared;

namespace PopupService.Tests
{
    /// <summary>
    /// An install folder of its own in the temp folder (Service\ with the service's build,
    /// Abacus.RemoteAgent\ with the console's, the settings file with jobs kept in server and
    /// client), an Xvfb for the console, an upload server on 127.0.0.1 that records every upload
    /// and refuses those holding "refused", and "DalvoZa.Popup.Service.exe -dev" on a free
    /// 127.0.0.1 port, all with that folder as their temp folder. Dispose stops the service with Enter.
    /// </summary>
    public sealed class ServiceHost : IDisposable
    {
        public static readonly bool IsUnix = Environment.OSVersion.Platform == PlatformID.Unix;
        public readonly string Root = Path.Combine(Path.GetTempPath(), "pst" + Guid.NewGuid().ToString("N").Substring(0, 12));
        public readonly HttpClient Client = new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = TimeSpan.FromSeconds(60) };
        private readonly HttpListener _uploadServer = new HttpListener();
        private readonly int _port;
        private readonly ConcurrentQueue<string> _uploads = new ConcurrentQueue<string>();
        private Process _service;
        private Process _xvfb;
        private string _display;

        public ServiceHost()
        {
            // <repository>/tests/PopupService.Tests/bin/<configuration>/net48/
            DirectoryInfo output = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            string repository = output.Parent.Parent.Parent.Parent.Parent.FullName;
            CopyFolder(Path.Combine(repository, "023_DalvoZaPopupService", "bin", output.Parent.Name, "net48"), Path.Combine(Root, "Service"));
            CopyFolder(Path.Combine(repository, "003_AbacusRemoteConsole", "bin", output.Parent.Name, "net48"), Path.Combine(Root, "Abacus.RemoteAgent"));
            Directory.CreateDirectory(SpoolPath);
            Directory.CreateDirectory(TrackingPath);

            int uploadPort = Loopback.FreePort();
            _uploadServer.Prefixes.Add("http://127.0.0.1:" + uploadPort + "/");
            _uploadServer.Start();
            _uploadServer.BeginGetContext(OnUpload, null);

            _port = Loopback.FreePort();
            MellaTiaSettings settings = new MellaTiaSettings
            {
                AbacusServerAddress = "127.0.0.1",
                AbacusServerPort = uploadPort,
                PopupPort = _port,
                RQMKeepJobInServer = true,
                RQMKeepJobInClient = true,
                RQMSplTempPath = SpoolPath,
            };
            File.WriteAllText(Path.Combine(Root, "Abacus.Runtime.Settings.config"), settings.ToXml());

            if (IsUnix)
                _xvfb = Xvfb.Start(out _display);
            StartService();
        }

        public string SpoolPath => Path.Combine(Root, "Spool");
        public string TrackingPath => Path.Combine(Root, "Abacus.RemoteAgent", "TrackingRQM");
        /// <summary>How many uploads held the given text (e.g. a spool file's content).</summary>
        public int Uploads(string text) => _uploads.Count(body => body.Contains(text));

        /// <summary>Where the console's pipe __AbacusRemoteClient__ is served from (Mono: a socket in the temp folder).</summary>
        public string RemoteClientPipeName => IsUnix ? Path.Combine(Root, "CoreFxPipe___AbacusRemoteClient__") : "__AbacusRemoteClient__";

        public string Log
        {
            get
            {
                string path = Path.Combine(Root, "FenteMex", "Abacus.Agent.Service.log");
                if (!File.Exists(path))
                    return "(no service log)";
                using (StreamReader reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    return reader.ReadToEnd();
            }
        }

        public string Url(string route)
        {
            return "http://127.0.0.1:" + _port + "/" + route;
        }

        public void Dispose()
        {
            if (!_service.HasExited)
            {
                _service.StandardInput.WriteLine();
                _service.StandardInput.Flush();
                if (!_service.WaitForExit(30000))
                    _service.Kill();
            }
            _service.Dispose();
            _uploadServer.Close();
            if (_xvfb != null && !_xvfb.HasExited)
                _xvfb.Kill();
            Client.Dispose();
            try
            {
                Directory.Delete(Root, true);
            }
            catch (IOException)
            {
            }
        }

        private void StartService()
        {
            string exe = Path.Combine(Root, "Service", "DalvoZa.Popup.Service.exe");
            ProcessStartInfo info = IsUnix ? new ProcessStartInfo("mono", "\"" + exe + "\" -dev") : new ProcessStartInfo(exe, "-dev");
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            foreach (string name in new[] { "TMPDIR", "TMP", "TEMP" })
                info.EnvironmentVariables[name] = Root;
            foreach (string proxy in new[] { "http_proxy", "HTTP_PROXY", "https_proxy", "HTTPS_PROXY" })
                info.EnvironmentVariables.Remove(proxy);
            if (_display != null)
                info.EnvironmentVariables["DISPLAY"] = _display;
            _service = StartQuiet(info);

            Stopwatch watch = Stopwatch.StartNew();
            while (watch.Elapsed < TimeSpan.FromSeconds(60) && !_service.HasExited)
            {
                try
                {
                    Client.GetAsync(Url("ping")).Result.Dispose();
                    return;
                }
                catch (AggregateException)
                {
                    Thread.Sleep(250);
                }
            }
            throw new InvalidOperationException("the service did not answer; its log:\n" + Log);
        }

        private void OnUpload(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = _uploadServer.EndGetContext(result);
                _uploadServer.BeginGetContext(OnUpload, null);
            }
            catch (Exception)
            {
                return;
            }
            string body = new StreamReader(context.Request.InputStream).ReadToEnd();
            _uploads.Enqueue(body);
            context.Response.StatusCode = body.Contains("refused") ? 500 : 200;
            context.Response.Close();
        }

        private static Process StartQuiet(ProcessStartInfo info)
        {
            Process process = Process.Start(info);
            process.OutputDataReceived += delegate { };
            process.ErrorDataReceived += delegate { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            return process;
        }

        private static void CopyFolder(string source, string destination)
        {
            if (!Directory.Exists(source))
                throw new DirectoryNotFoundException("build output not found: " + source);
            foreach (string folder in Directory.GetDirectories(source, "*", SearchOption.AllDirectories))
                Directory.CreateDirectory(folder.Replace(source, destination));
            Directory.CreateDirectory(destination);
            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
                File.Copy(file, file.Replace(source, destination));
        }
    }
}
