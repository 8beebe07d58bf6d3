using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Abacus.RemoteAgent.Lib
{
    /// <summary>
    /// The Windows print spooler API (winspool.drv) that the console's workers call.
    /// </summary>
    internal static class NativeMethods
    {
        internal const int PRINTER_ALL_ACCESS = 0x000F000C;
        internal const int SERVER_ACCESS_ADMINISTER = 0x00000001;
        internal const int PRINTER_ACCESS_USE_READ = 0x00020008;
        internal const int GENERIC_ALL = 0x10000000;
        internal const uint PRINTER_ATTRIBUTE_ENABLE_BIDI = 0x00000800;
        internal const int UPDP_SILENT_UPLOAD = 0x00000001;
        internal const int UPDP_UPLOAD_ALWAYS = 0x00000002;
        internal const short DC_STAPLE = 30;
        internal const int ERROR_ALREADY_EXISTS = 183;
        internal const int PROTOCOL_RAWTCP_TYPE = 1;
        internal const int PROTOCOL_LPR_TYPE = 2;

        [StructLayout(LayoutKind.Sequential)]
        internal struct PRINTER_DEFAULTS
        {
            public IntPtr pDatatype;
            public IntPtr pDevMode;
            public int DesiredAccess;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct PRINTER_INFO_2
        {
            public string pServerName;
            public string pPrinterName;
            public string pShareName;
            public string pPortName;
            public string pDriverName;
            public string pComment;
            public string pLocation;
            public IntPtr pDevMode;
            public string pSepFile;
            public string pPrintProcessor;
            public string pDatatype;
            public string pParameters;
            public IntPtr pSecurityDescriptor;
            public uint Attributes;
            public uint Priority;
            public uint DefaultPriority;
            public uint StartTime;
            public uint UntilTime;
            public uint Status;
            public uint cJobs;
            public uint AveragePPM;
        }

        /// <summary>
        /// Input of the Standard TCP/IP Port monitor's "AddPort" call (tcpxcv.h).
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct PORT_DATA_1
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string sztPortName;
            public uint dwVersion;
            public uint dwProtocol;
            public uint cbSize;
            public uint dwReserved;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 49)] public string sztHostAddress;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)] public string sztSNMPCommunity;
            public uint dwDoubleSpool;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)] public string sztQueue;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)] public string sztIPAddress;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 540)] public byte[] Reserved;
            public uint dwPortNumber;
            public uint dwSNMPEnabled;
            public uint dwSNMPDevIndex;
        }

        [DllImport("winspool.drv", EntryPoint = "OpenPrinterW", SetLastError = true, CharSet = CharSet.Unicode)]
        internal static extern bool OpenPrinter(string pPrinterName, out IntPtr phPrinter, ref PRINTER_DEFAULTS pDefault);

        [DllImport("winspool.drv", SetLastError = true)]
        internal static extern bool ClosePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", SetLastError = true)]
        internal static extern bool DeletePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", EntryPoint = "AddPrinterW", SetLastError = true, CharSet = CharSet.Unicode)]
        internal static extern IntPtr AddPrinter(string pName, int level, ref PRINTER_INFO_2 pPrinter);

        [DllImport("winspool.drv", EntryPoint = "GetPrinterW", SetLastError = true, CharSet = CharSet.Unicode)]
        internal static extern bool GetPrinter(IntPtr hPrinter, int level, IntPtr pPrinter, int cbBuf, out int pcbNeeded);

        [DllImport("winspool.drv", EntryPoint = "SetPrinterW", SetLastError = true, CharSet = CharSet.Unicode)]
        internal static extern bool SetPrinter(IntPtr hPrinter, int level, IntPtr pPrinter, int command);

        [DllImport("winspool.drv", SetLastError = true, CharSet = CharSet.Unicode)]
        internal static extern bool XcvData(IntPtr hXcv, string pszDataName, ref PORT_DATA_1 pInputData, int cbInputData,
            IntPtr pOutputData, int cbOutputData, out int pcbOutputNeeded, out int pdwStatus);

        [DllImport("winspool.drv", CharSet = CharSet.Unicode)]
        internal static extern int UploadPrinterDriverPackage(string pszServer, string pszInfPath, string pszEnvironment, int dwFlags,
            IntPtr hwnd, StringBuilder pszDestInfPath, ref int pcchDestInfPath);

        [DllImport("winspool.drv", CharSet = CharSet.Unicode)]
        internal static extern int InstallPrinterDriverFromPackage(string pszServer, string pszInfPath, string pszDriverName,
            string pszEnvironment, int dwFlags);

        [DllImport("winspool.drv", EntryPoint = "DeviceCapabilitiesW", CharSet = CharSet.Unicode)]
        internal static extern int DeviceCapabilities(string pDevice, string pPort, short fwCapability, IntPtr pOutput, IntPtr pDevMode);

        /// <summary>
        /// Opens a printer (or "," + "XcvMonitor name") with the given access; IntPtr.Zero when it fails.
        /// </summary>
        internal static IntPtr Open(string name, int access)
        {
            PRINTER_DEFAULTS defaults = new PRINTER_DEFAULTS { DesiredAccess = access };
            IntPtr handle;
            return OpenPrinter(name, out handle, ref defaults) ? handle : IntPtr.Zero;
        }
    }
}
