using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace DalvoZa.Popup.Application
{
    /// <summary>
    /// The Windows shell for the popup's session: the tray icon and the Explorer menu need it.
    /// </summary>
    public static class ExplorerHelper
    {
        /// <summary>
        /// Starts explorer.exe when no Explorer runs in this session (a published-application
        /// session starts the popup without a shell).
        /// </summary>
        public static void StartExplorer()
        {
            int sessionId = Process.GetCurrentProcess().SessionId;
            if (Process.GetProcessesByName("explorer").Any(p => p.SessionId == sessionId))
            {
                return;
            }
            Process.Start(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "explorer.exe"));
        }
    }
}
