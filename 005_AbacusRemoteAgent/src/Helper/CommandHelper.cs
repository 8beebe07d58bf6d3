using DalvoZa.LogManagement;
using System;
using System.Diagnostics;

namespace Abacus.RemoteAgent.Helper
{
    /// <summary>
    /// Runs a command line hidden and waits for it; its first word (quoted or not) is the program.
    /// </summary>
    public class CommandHelper
    {
        public bool ExecuteCommand(string commandLine)
        {
            try
            {
                string line = commandLine.Trim();
                int split = line.StartsWith("\"") ? line.IndexOf('"', 1) + 1 : line.IndexOf(' ');
                if (split <= 0) split = line.Length;
                ProcessStartInfo startInfo = new ProcessStartInfo(line.Substring(0, split).Trim('"'), line.Substring(split).Trim())
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    WindowStyle = ProcessWindowStyle.Hidden
                };
                using (Process process = Process.Start(startInfo))
                {
                    process.WaitForExit();
                    LogHelper.LogInformation("CommandHelper.ExecuteCommand : exit code {0}", process.ExitCode);
                    return process.ExitCode == 0;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "CommandHelper.ExecuteCommand failed. {0}", commandLine);
                return false;
            }
        }
    }
}
