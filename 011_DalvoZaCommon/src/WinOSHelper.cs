using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace DalvoZa.Common
{
    /// <summary>
    /// Windows session helpers. QueryWindowsSessions uses the Terminal Services API (wtsapi32),
    /// which exists on Windows only.
    /// </summary>
    public class WinOSHelper
    {
        /// <summary>
        /// The Terminal Services session of the current process.
        /// </summary>
        public static int GetCurrentUserSessionID()
        {
            using (Process process = Process.GetCurrentProcess())
            {
                return process.SessionId;
            }
        }

        /// <summary>
        /// Lists the sessions on a server (null or empty: this machine). With onlyActiveSessions,
        /// only sessions in the Active state that have a logged-on user are returned. Throws
        /// Win32Exception when the sessions cannot be listed.
        /// </summary>
        public IEnumerable<WindowsUserSession> QueryWindowsSessions(string serverName, bool onlyActiveSessions)
        {
            List<WindowsUserSession> sessions = new List<WindowsUserSession>();
            bool ownServer = !string.IsNullOrEmpty(serverName);
            IntPtr server = ownServer ? WTSOpenServer(serverName) : WTS_CURRENT_SERVER_HANDLE;
            if (ownServer && server == IntPtr.Zero)
                throw new Win32Exception(Marshal.GetLastWin32Error());

            IntPtr sessionInfo = IntPtr.Zero;
            try
            {
                int count;
                if (!WTSEnumerateSessions(server, 0, 1, out sessionInfo, out count))
                    throw new Win32Exception(Marshal.GetLastWin32Error());

                int size = Marshal.SizeOf(typeof(WTS_SESSION_INFO));
                for (int i = 0; i < count; i++)
                {
                    WTS_SESSION_INFO info = (WTS_SESSION_INFO)Marshal.PtrToStructure(IntPtr.Add(sessionInfo, i * size), typeof(WTS_SESSION_INFO));
                    string userName = QuerySessionString(server, info.SessionID, WTS_INFO_CLASS.WTSUserName);
                    if (onlyActiveSessions && (info.State != WTS_CONNECTSTATE_CLASS.WTSActive || string.IsNullOrEmpty(userName)))
                        continue;
                    sessions.Add(new WindowsUserSession { SessionID = info.SessionID, UserName = userName });
                }
            }
            finally
            {
                if (sessionInfo != IntPtr.Zero)
                    WTSFreeMemory(sessionInfo);
                if (ownServer)
                    WTSCloseServer(server);
            }
            return sessions;
        }

        private static string QuerySessionString(IntPtr server, int sessionId, WTS_INFO_CLASS infoClass)
        {
            IntPtr buffer = IntPtr.Zero;
            try
            {
                int bytesReturned;
                if (!WTSQuerySessionInformation(server, sessionId, infoClass, out buffer, out bytesReturned) || buffer == IntPtr.Zero)
                    return string.Empty;
                return Marshal.PtrToStringUni(buffer) ?? string.Empty;
            }
            finally
            {
                if (buffer != IntPtr.Zero)
                    WTSFreeMemory(buffer);
            }
        }

        #region wtsapi32

        private static readonly IntPtr WTS_CURRENT_SERVER_HANDLE = IntPtr.Zero;

        private enum WTS_CONNECTSTATE_CLASS
        {
            WTSActive,
            WTSConnected,
            WTSConnectQuery,
            WTSShadow,
            WTSDisconnected,
            WTSIdle,
            WTSListen,
            WTSReset,
            WTSDown,
            WTSInit
        }

        private enum WTS_INFO_CLASS
        {
            WTSInitialProgram = 0,
            WTSApplicationName = 1,
            WTSWorkingDirectory = 2,
            WTSOEMId = 3,
            WTSSessionId = 4,
            WTSUserName = 5,
            WTSWinStationName = 6,
            WTSDomainName = 7
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct WTS_SESSION_INFO
        {
            public int SessionID;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string pWinStationName;
            public WTS_CONNECTSTATE_CLASS State;
        }

        [DllImport("wtsapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr WTSOpenServer(string pServerName);

        [DllImport("wtsapi32.dll")]
        private static extern void WTSCloseServer(IntPtr hServer);

        [DllImport("wtsapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool WTSEnumerateSessions(IntPtr hServer, int reserved, int version, out IntPtr ppSessionInfo, out int pCount);

        [DllImport("wtsapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool WTSQuerySessionInformation(IntPtr hServer, int sessionId, WTS_INFO_CLASS wtsInfoClass, out IntPtr ppBuffer, out int pBytesReturned);

        [DllImport("wtsapi32.dll")]
        private static extern void WTSFreeMemory(IntPtr pMemory);

        #endregion
    }
}
