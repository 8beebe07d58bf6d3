using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Tests.Shared
{
    /// <summary>
    /// An Xvfb of a test's own on a free display number (linked into the test projects that open screens
    /// or start the remote console).
    /// </summary>
    internal static class Xvfb
    {
        /// <summary>Starts it and waits for its socket; display is ":n" for DISPLAY.</summary>
        public static Process Start(out string display)
        {
            Random random = new Random();
            for (int attempt = 0; attempt < 20; attempt++)
            {
                int number = 100 + random.Next(900);
                string socket = "/tmp/.X11-unix/X" + number;
                if (File.Exists("/tmp/.X" + number + "-lock") || File.Exists(socket))
                    continue;
                Process xvfb = Process.Start(new ProcessStartInfo("Xvfb", ":" + number + " -nolisten tcp")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                });
                xvfb.OutputDataReceived += delegate { };
                xvfb.ErrorDataReceived += delegate { };
                xvfb.BeginOutputReadLine();
                xvfb.BeginErrorReadLine();
                Stopwatch watch = Stopwatch.StartNew();
                while (!xvfb.HasExited && !File.Exists(socket) && watch.Elapsed < TimeSpan.FromSeconds(10))
                    Thread.Sleep(100);
                if (!xvfb.HasExited && File.Exists(socket))
                {
                    display = ":" + number;
                    return xvfb;
                }
                if (!xvfb.HasExited)
                    xvfb.Kill();
                xvfb.Dispose();
            }
            throw new InvalidOperationException("Xvfb could not be started (is the xvfb package installed?).");
        }
    }
}
