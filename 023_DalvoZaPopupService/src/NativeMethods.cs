using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace DalvoZa.Popup.Service
{
    internal class NativeMethods
    {
        private const short SW_SHOW = 1;
        private const short SW_HIDE = 0;
        private const short SW_SHOWMAXIMIZED = 7;

        private const Int32 TOKEN_QUERY = 0x8;
        private const Int32 TOKEN_DUPLICATE = 0x2;
        private const Int32 TOKEN_ASSIGN_PRIMARY = 0x1;
        private const Int32 GENERIC_ALL_ACCESS = 268435456;

        private const Int32 STARTF_USESHOWWINDOW = 0x00000001;
        private const Int32 STARTF_FORCEONFEEDBACK = 0x00000040;

        private const Int32 CREATE_UNICODE_ENVIRONMENT = 0x00000400;
        private const string gs_EXPLORER = "explorer";

        internal enum SECURITY_IMPERSONATION_LEVEL
        {
            SecurityAnonymous,
            SecurityIdentification,
            SecurityImpersonation,
            SecurityDelegation
        }

        internal enum TOKEN_TYPE
        {
            TokenPrimary = 1,
            TokenImpersonation
        }


        public struct STARTUPINFO
        {
            public uint cb;
            public string lpReserved;
            public string lpDesktop;
            public string lpTitle;
            public uint dwX;
            public uint dwY;
            public uint dwXSize;
            public uint dwYSize;
            public uint dwXCountChars;
            public uint dwYCountChars;
            public uint dwFillAttribute;
            public uint dwFlags;
            public short wShowWindow;
            public short cbReserved2;
            public IntPtr lpReserved2;
            public IntPtr hStdInput;
            public IntPtr hStdOutput;
            public IntPtr hStdError;
        }

        public struct PROCESS_INFORMATION
        {
            public IntPtr hProcess;
            public IntPtr hThread;
            public uint dwProcessId;
            public uint dwThreadId;
        }

        public struct SECURITY_ATTRIBUTES
        {
            public uint nLength;
            public IntPtr lpSecurityDescriptor;
            public bool bInheritHandle;
        }

        public struct PROFILEINFO
        {
            public int dwSize;
            public int dwFlags;

            [MarshalAs(UnmanagedType.LPTStr)]
            public String lpUserName;

            [MarshalAs(UnmanagedType.LPTStr)] public String lpProfilePath;

            [MarshalAs(UnmanagedType.LPTStr)] public String lpDefaultPath;

            [MarshalAs(UnmanagedType.LPTStr)] public String lpServerName;

            [MarshalAs(UnmanagedType.LPTStr)] public String lpPolicyPath;

            public IntPtr hProfile;
        }

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern bool CreateProcessAsUser(IntPtr hToken,
            String lpApplicationName,
            String lpCommandLine,
            ref SECURITY_ATTRIBUTES lpProcessAttributes,
            ref SECURITY_ATTRIBUTES lpThreadAttributes,
            bool bInheritHandles,
            uint dwCreationFlags,
            IntPtr lpEnvironment,
            String lpCurrentDirectory,
            ref STARTUPINFO lpStartupInfo,
            ref PROCESS_INFORMATION lpProcessInformation
        );

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public extern static bool DuplicateTokenEx(IntPtr hExistingToken, uint dwDesiredAccess,
            ref SECURITY_ATTRIBUTES lpTokenAttributes,
            SECURITY_IMPERSONATION_LEVEL ImpersonationLevel,
            TOKEN_TYPE TokenType,
            ref IntPtr phNewToken);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool OpenProcessToken(IntPtr ProcessHandle,
            int DesiredAccess,
            ref IntPtr TokenHandle);

        [DllImport("userenv.dll", SetLastError = true)]
        static extern bool CreateEnvironmentBlock(ref IntPtr lpEnvironment,
            IntPtr hToken,
            bool bInherit);

        [DllImport("userenv.dll", SetLastError = true)]
        static extern bool DestroyEnvironmentBlock(IntPtr lpEnvironment);


        /// <summary>
        /// Starts the given command line in the interactive session SessionID, under the account
        /// that owns an explorer process in that session. A processType of 1 runs it hidden with no
        /// working directory, and any other value runs it shown with the install path as working
        /// directory.
        /// </summary>
        public static void LaunchProcess(int processType, string Ps_CmdLine, int SessionID)
        {
            IntPtr Lo_PriToken = new IntPtr();
            IntPtr Lo_EnvBlock = new IntPtr();

            // Explorer is used as the source of the user's token. A session with no explorer
            // running yet, such as during logon, is skipped without error and is picked up on a
            // later check.
            Process[] La_Process = Process.GetProcessesByName(gs_EXPLORER);

            if (La_Process.Length == 0)
                return;

            Process Lo_TPTEntryProc = null;

            // Only the first explorer found in the session is used. All explorers in one session
            // belong to the same user, so any of them gives the same account.
            for (int i = 0; i < La_Process.Length; i++)
            {
                if (La_Process[i].SessionId == SessionID)
                {
                    Lo_TPTEntryProc = La_Process[i];
                    break;
                }
            }

            if (Lo_TPTEntryProc == null) return;

            Lo_PriToken = GetPrimaryToken(Lo_TPTEntryProc.Id);

            // GetPrimaryToken throws instead of returning zero when it fails, so this check is
            // only a guard.
            if (Lo_PriToken.Equals(IntPtr.Zero))
                return;

            // The environment block is built from the user's token, so the child process sees that
            // user's variables and profile paths, not the service's.
            Lo_EnvBlock = GetEnvironmentBlock(Lo_PriToken);

            if (processType == 1)
            {
                ExecuteCommandAsUser(Ps_CmdLine, Lo_PriToken, Lo_EnvBlock);
            }
            else
            {
                LaunchProcessAsUser(Ps_CmdLine, Lo_PriToken, Lo_EnvBlock);
            }

            // DestroyEnvironmentBlock is skipped when a launch throws, because the exception
            // leaves the method before this point.
            if (Lo_EnvBlock.Equals(IntPtr.Zero))
                return;

            DestroyEnvironmentBlock(Lo_EnvBlock);
        }


        /// <summary>
        /// Duplicates the process token as a primary token, which CreateProcessAsUser requires.
        /// Opening it needs only TOKEN_DUPLICATE, and the copy is given query, duplicate and
        /// assign-primary rights. The service must be running as an account allowed to open another
        /// user's process token, such as LocalSystem.
        /// </summary>
        private static IntPtr GetPrimaryToken(int Pi_ProcessId)
        {
            IntPtr Lo_Token = IntPtr.Zero;
            IntPtr Lo_PriToken = IntPtr.Zero;
            SECURITY_ATTRIBUTES SecAttr = new SECURITY_ATTRIBUTES();

            Process Lo_Process = Process.GetProcessById(Pi_ProcessId);

            if (OpenProcessToken(Lo_Process.Handle, TOKEN_DUPLICATE, ref Lo_Token))
            {
                SecAttr = new SECURITY_ATTRIBUTES();
                SecAttr.nLength = Convert.ToUInt32(Marshal.SizeOf(SecAttr));

                // A primary token is needed for process creation. The identification level applies
                // only to how the token itself can be impersonated; the new process still runs as
                // the user.
                if (!DuplicateTokenEx(Lo_Token,
                 Convert.ToUInt32(TOKEN_QUERY | TOKEN_DUPLICATE | TOKEN_ASSIGN_PRIMARY),
                 ref SecAttr,
                 SECURITY_IMPERSONATION_LEVEL.SecurityIdentification,
                 TOKEN_TYPE.TokenPrimary,
                 ref Lo_PriToken))
                    throw new Exception(string.Format("DuplicateTokenEx Error: {0}", Marshal.GetLastWin32Error()));

            }
            else
                throw new Exception(string.Format("OpenProcessToken Error: {0}", Marshal.GetLastWin32Error()));

            return Lo_PriToken;
        }



        private static IntPtr GetEnvironmentBlock(IntPtr Pi_Token)
        {
            IntPtr Lo_EnvBlock = IntPtr.Zero;

            // bInherit is false, so the service's own variables are not merged into the user's
            // environment.
            if (!CreateEnvironmentBlock(ref Lo_EnvBlock, Pi_Token, false))
                throw new Exception(string.Format("CreateEnvironmentBlock Error: {0}", Marshal.GetLastWin32Error()));

            return Lo_EnvBlock;
        }

        private static void LaunchProcessAsUser(string Ps_CmdLine, IntPtr Pi_Token, IntPtr Pi_EnvBlock)
        {
            PROCESS_INFORMATION Lo_ProcInfo = new PROCESS_INFORMATION();
            SECURITY_ATTRIBUTES Lo_ProcSecurity = new SECURITY_ATTRIBUTES();
            SECURITY_ATTRIBUTES Lo_ThreadSecurity = new SECURITY_ATTRIBUTES();
            STARTUPINFO Lo_StartInfo = new STARTUPINFO();

            Lo_ProcInfo = new PROCESS_INFORMATION();

            Lo_ProcSecurity = new SECURITY_ATTRIBUTES();
            Lo_ProcSecurity.nLength = Convert.ToUInt32(Marshal.SizeOf(Lo_ProcSecurity));

            Lo_ThreadSecurity = new SECURITY_ATTRIBUTES();
            Lo_ThreadSecurity.nLength = Convert.ToUInt32(Marshal.SizeOf(Lo_ThreadSecurity));

            Lo_StartInfo = new STARTUPINFO();

            Lo_StartInfo.cb = Convert.ToUInt32(Marshal.SizeOf(Lo_StartInfo));
            // A null desktop lets the process use the default desktop of the session that the
            // token belongs to.
            Lo_StartInfo.lpDesktop = null;
            // STARTF_USESHOWWINDOW makes wShowWindow take effect. FORCEONFEEDBACK shows the busy
            // cursor while the process starts.
            Lo_StartInfo.dwFlags = Convert.ToUInt32(STARTF_USESHOWWINDOW | STARTF_FORCEONFEEDBACK);
            Lo_StartInfo.wShowWindow = SW_SHOW;

            string Lo_LocalAppData = ServiceApplication.Instance.CurrentSettings.InstallPath;
            DalvoZa.LogManagement.LogHelper.LogInformation(string.Format("startupdir={0}", Lo_LocalAppData));
            DalvoZa.LogManagement.LogHelper.LogInformation(string.Format("cmd line for invoke {0}", Ps_CmdLine));
            // The application name is null, so the executable is taken from the first token of the
            // command line. A path containing spaces must be quoted for this to work.
            // CREATE_UNICODE_ENVIRONMENT must match the Unicode block that CreateEnvironmentBlock
            // returns.
            if (!CreateProcessAsUser(Pi_Token,
                           null,
                           Ps_CmdLine,
                           ref Lo_ProcSecurity,
                           ref Lo_ThreadSecurity,
                           true,
                           CREATE_UNICODE_ENVIRONMENT,
                           Pi_EnvBlock,
                           Lo_LocalAppData,
                           ref Lo_StartInfo,
                           ref Lo_ProcInfo))
                throw new Exception(string.Format("CreateProcessAsUser Error: {0}", Marshal.GetLastWin32Error()));
        }

        private static void ExecuteCommandAsUser(string Ps_CmdLine, IntPtr Pi_Token, IntPtr Pi_EnvBlock)
        {
            PROCESS_INFORMATION Lo_ProcInfo = new PROCESS_INFORMATION();
            SECURITY_ATTRIBUTES Lo_ProcSecurity = new SECURITY_ATTRIBUTES();
            SECURITY_ATTRIBUTES Lo_ThreadSecurity = new SECURITY_ATTRIBUTES();
            STARTUPINFO Lo_StartInfo = new STARTUPINFO();

            Lo_ProcInfo = new PROCESS_INFORMATION();

            Lo_ProcSecurity = new SECURITY_ATTRIBUTES();
            Lo_ProcSecurity.nLength = Convert.ToUInt32(Marshal.SizeOf(Lo_ProcSecurity));

            Lo_ThreadSecurity = new SECURITY_ATTRIBUTES();
            Lo_ThreadSecurity.nLength = Convert.ToUInt32(Marshal.SizeOf(Lo_ThreadSecurity));

            Lo_StartInfo = new STARTUPINFO();

            Lo_StartInfo.cb = Convert.ToUInt32(Marshal.SizeOf(Lo_StartInfo));
            Lo_StartInfo.lpDesktop = null;
            Lo_StartInfo.dwFlags = Convert.ToUInt32(STARTF_USESHOWWINDOW | STARTF_FORCEONFEEDBACK);
            Lo_StartInfo.wShowWindow = SW_HIDE;

            DalvoZa.LogManagement.LogHelper.LogInformation(string.Format("cmd line for invoke {0}", Ps_CmdLine));
            if (!CreateProcessAsUser(Pi_Token,
                           null,
                           Ps_CmdLine,
                           ref Lo_ProcSecurity,
                           ref Lo_ThreadSecurity,
                           true,
                           CREATE_UNICODE_ENVIRONMENT,
                           Pi_EnvBlock,
                           null,
                           ref Lo_StartInfo,
                           ref Lo_ProcInfo))
                throw new Exception(string.Format("ExecuteCommandAsUser Error: {0}", Marshal.GetLastWin32Error()));
        }
    }
}
