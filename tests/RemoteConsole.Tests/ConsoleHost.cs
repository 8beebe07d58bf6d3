using Abacus.Remote.Data;
using DalvoZa.Common;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Threading.Tasks;
using Tests.Shared;

namespace RemoteConsole.Tests
{
    /// <summary>
    /// Starts the console the way the agent's service does (Abacus.RemoteAgent.Console.exe
    /// &lt;action&gt; &lt;Encript(data)&gt;), with a display from an Xvfb of its own, and plays the agent's
    /// part: the pipe server on __AbacusRemoteClient__ that reads the console's PipeResult.
    /// </summary>
    public sealed class ConsoleHost : IDisposable
    {
        private static readonly bool IsUnix = Environment.OSVersion.Platform == PlatformID.Unix;
        private static readonly string ExePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Abacus.RemoteAgent.Console.exe");
        private Process _xvfb;
        private string _display;

        public ConsoleHost()
        {
            if (IsUnix)
                _xvfb = Xvfb.Start(out _display);
        }

        /// <summary>The console's reply (null when none came) and its log.</summary>
        public class Reply
        {
            public PipeResult Result;
            public string Log;
        }

        public Reply Run(string action, string data)
        {
            // Mono serves a pipe named N from the socket <temp folder>/CoreFxPipe_N. The console gets a
            // temp folder of its own (TMPDIR) and the test listens on that socket's full path, so no
            // other program's pipe of the same name (nor its single-instance pipe) meets this one.
            string tempFolder = Path.Combine(Path.GetTempPath(), "rct" + Guid.NewGuid().ToString("N").Substring(0, 12));
            Directory.CreateDirectory(tempFolder);
            Reply reply = new Reply();
            try
            {
                string pipeName = IsUnix ? Path.Combine(tempFolder, "CoreFxPipe___AbacusRemoteClient__") : "__AbacusRemoteClient__";
                using (NamedPipeServerStream server = new NamedPipeServerStream(pipeName, PipeDirection.In, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous))
                using (Process console = Process.Start(StartInfo(action, data.Encript(), tempFolder)))
                {
                    console.OutputDataReceived += delegate { };
                    console.ErrorDataReceived += delegate { };
                    console.BeginOutputReadLine();
                    console.BeginErrorReadLine();
                    try
                    {
                        if (server.WaitForConnectionAsync().Wait(TimeSpan.FromSeconds(90)))
                        {
                            Task<string> read = new StreamReader(server).ReadToEndAsync();
                            if (read.Wait(TimeSpan.FromSeconds(30)))
                                reply.Result = read.Result.FromXMLToObject<PipeResult>();
                        }
                        console.WaitForExit(30000);
                    }
                    finally
                    {
                        if (!console.HasExited)
                            console.Kill();
                    }
                }
                string logFile = Path.Combine(tempFolder, "FenteMex", "Abacus.RemoteAgent.Console.log");
                reply.Log = File.Exists(logFile) ? ReadShared(logFile) : "(no console log)";
                return reply;
            }
            finally
            {
                TryDelete(tempFolder);
            }
        }

        public void Dispose()
        {
            if (_xvfb != null)
            {
                if (!_xvfb.HasExited)
                    _xvfb.Kill();
                _xvfb.Dispose();
            }
        }

        public static void TryDelete(string folder)
        {
            try
            {
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
            catch (IOException)
            {
            }
        }

        private ProcessStartInfo StartInfo(string action, string encryptedData, string tempFolder)
        {
            ProcessStartInfo info = IsUnix
                ? new ProcessStartInfo("mono", string.Format("\"{0}\" {1} {2}", ExePath, action, encryptedData))
                : new ProcessStartInfo(ExePath, action + " " + encryptedData);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            info.EnvironmentVariables["TMPDIR"] = tempFolder;
            info.EnvironmentVariables["TMP"] = tempFolder;
            info.EnvironmentVariables["TEMP"] = tempFolder;
            foreach (string proxy in new[] { "http_proxy", "HTTP_PROXY", "https_proxy", "HTTPS_PROXY" })
                info.EnvironmentVariables.Remove(proxy);
            if (_display != null)
                info.EnvironmentVariables["DISPLAY"] = _display;
            return info;
        }

        private static string ReadShared(string path)
        {
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
