namespace DalvoZa.Popup.Service
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using DalvoZa.Common;

    public class ProcessWatcher
    {
        private static string PopupHostExeName = "DalvoZa.Popup.Host.Runtime.exe";

        public ProcessWatcher()
        {
        }

        /// <summary>
        /// Called periodically and after resume. Each call checks every active session once.
        /// </summary>
        public void Watch()
        {
            EnsureApplicationRunningInActiveSessions();
        }

        private bool LaunchApplicationInUserSession(WindowsUserSession session)
        {
            // No launch is attempted until an install path is configured.
            if (string.IsNullOrEmpty(ServiceApplication.Instance.CurrentSettings.InstallPath))
                return false;
            string runPath = Path.Combine(ServiceApplication.Instance.CurrentSettings.InstallPath, PopupHostExeName);
            bool Lb_Status = true;

            try
            {
                // Type 0 selects the visible launch with the install path as working directory.
                NativeMethods.LaunchProcess(0, runPath, session.SessionID);
            }
            catch (Exception Le_Excep)
            {
                DalvoZa.LogManagement.LogHelper.LogException(Le_Excep);
                Lb_Status = false;
            }
            return Lb_Status;
        }

        private void EnsureApplicationRunningInActiveSessions()
        {
            try
            {
                WinOSHelper helper = new WinOSHelper();
                var sessions = helper.QueryWindowsSessions(string.Empty, true);
                foreach (var session in sessions)
                {
                    if (false == IsApplicationRunningInCurrentSession(session))
                    {
                        this.LaunchApplicationInUserSession(session);
                    }
                }
            }
            catch (Exception Le_Except)
            {
                DalvoZa.LogManagement.LogHelper.LogException(Le_Except);
            }
        }

        //appended session id to generate an unique mutex per user session
        private bool IsApplicationRunningInCurrentSession(WindowsUserSession session)
        {
            Mutex Lo_Mutex = null;
            bool Lb_MutexStatus = false;
            try
            {
                // The runtime host is expected to hold a Global mutex with this name, one per
                // session. For example, session 2 gives "Global\{_fentemex_abacusruntime_2}". The
                // Global prefix lets the service in session 0 see a mutex created in a user
                // session.
                var Ls_MutexName = string.Format("Global\\{{{0}}}", $"_fentemex_abacusruntime_{session.SessionID}");
                Lo_Mutex = new Mutex(false, Ls_MutexName, out Lb_MutexStatus);
                // If this call created the mutex, no host held it, so the host is not running. The
                // mutex is closed again in finally so that it does not block the host.
                if (Lb_MutexStatus == true)
                {
                    DalvoZa.LogManagement.LogHelper.LogInformation("mutex created status= " + Lb_MutexStatus);
                    return false;
                }
                else
                {
                    // A leftover mutex with no host process in the session counts as not running.
                    // This check is skipped under a debugger, where a host started from the IDE
                    // may run under another name.
                    if (!System.Diagnostics.Debugger.IsAttached)
                    {
                        Process[] Lo_SessionProcs = Process.GetProcessesByName("DalvoZa.Popup.Host.Runtime")
                            .Where(p => p.SessionId == session.SessionID)
                            .ToArray();

                        if (Lo_SessionProcs.Length == 0)//Particularly there is no such a running process within current session.
                        {
                            DalvoZa.LogManagement.LogHelper.LogInformation("Mutex exist but popup application is not running.");
                            return false;
                        }
                    }
                    return true;
                }
            }
            catch (Exception Le_Excep)
            {
                DalvoZa.LogManagement.LogHelper.LogException(Le_Excep);
            }
            finally
            {
                if (Lo_Mutex != null)
                {
                    Lo_Mutex.Close();
                }
            }
            return false;
        }

    }
}
