/*
 * Declares kernel32 imports to load a DLL at run time, look up one of its exports by name, and
 * release the module. The handle returned by LoadLibrary is passed to GetProcAddress and
 * FreeLibrary.
 */
using System;
using System.Runtime.InteropServices;

namespace DalvoZa.Popup.Application
{
    internal static class NativeMethods
    {
        #region Unmanaged Library Calls
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr LoadLibrary(string dllToLoad);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool FreeLibrary(IntPtr hModule);

        [DllImport("Kernel32.dll", SetLastError = true)]
        public static extern int GetLastError();   
        #endregion
    }
}
