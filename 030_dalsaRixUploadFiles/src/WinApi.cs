/*
 * Declares a P/Invoke binding to the Windows GetSystemInfo function, with managed structs that
 * mirror the native SYSTEM_INFO record, so a caller passes a SYSTEM_INFO by reference and reads
 * page size, processor count and allocation granularity after the call.
 */
using System;
using System.Runtime.InteropServices;

namespace dalsaRix.UploadFiles
{
    public class WinApi
    {
        #region SysInfo Functions
        [DllImport("kernel32.dll")]
        public static extern void GetSystemInfo(
            [MarshalAs(UnmanagedType.Struct)]
                ref SYSTEM_INFO lpSystemInfo);

        /// <summary>
        /// Sequential layout keeps the fields in declaration order, which must match the native
        /// record; reordering or adding a field would shift every value after it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SYSTEM_INFO
        {
            internal _PROCESSOR_INFO_UNION uProcessorInfo;
            public uint dwPageSize;
            public IntPtr lpMinimumApplicationAddress;
            public IntPtr lpMaximumApplicationAddress;
            public IntPtr dwActiveProcessorMask;
            public uint dwNumberOfProcessors;
            public uint dwProcessorType;
            public uint dwAllocationGranularity;
            public ushort dwProcessorLevel;
            public ushort dwProcessorRevision;
        }

        /// <summary>
        /// Explicit offsets make this a union: dwOemId shares its four bytes with
        /// wProcessorArchitecture at offset 0 and wReserved at offset 2.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public struct _PROCESSOR_INFO_UNION
        {
            [FieldOffset(0)]
            internal uint dwOemId;
            [FieldOffset(0)]
            internal ushort wProcessorArchitecture;
            [FieldOffset(2)]
            internal ushort wReserved;
        }
        #endregion
    }
}
