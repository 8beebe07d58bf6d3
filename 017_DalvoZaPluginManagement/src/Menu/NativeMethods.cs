/*
 * Imports GDI DeleteObject, which PluginMenuItem.Dispose uses to free the bitmap handle made by
 * GetHbitmap.
 */
namespace DalvoZa.PluginManagement.Menu
{
    using System;
    using System.Runtime.InteropServices;

    internal class NativeMethods
    {
        [DllImport("gdi32.dll", EntryPoint = "DeleteObject", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool DeleteObject(IntPtr hObject);
    }
}
