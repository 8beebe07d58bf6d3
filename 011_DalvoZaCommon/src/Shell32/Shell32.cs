namespace Shell32
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Reflection;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The Guid must match the shell's FolderItem interface ID, or casting the COM object to this
    /// interface fails.
    /// </summary>
    [ComImport, DefaultMember("Name"), Guid("FAC32C80-CBE4-11CE-8350-444553540000")]
    public interface FolderItem
    {
        [DispId(0)]
        string Name { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// GetLink is returned as a raw IDispatch object; callers must cast it themselves.
        /// </summary>
        [DispId(0x60020005)]
        object GetLink { [DispId(0x60020005), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
    }
    /// <summary>
    /// DefaultMember makes Title the default property. Like FolderItem, this interface is bound by
    /// Guid and DispId.
    /// </summary>
    [ComImport, Guid("BBCBDE60-C3FF-11CE-8350-444553540000"), DefaultMember("Title")]
    public interface Folder
    {
        [DispId(0)]
        string Title { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// ParseName takes a file name relative to this folder, passed as a BSTR.
        /// </summary>
        [DispId(0x60020005), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        FolderItem ParseName([In, MarshalAs(UnmanagedType.BStr)] string bName);
    }

    /// <summary>
    /// The shell automation object (IShellDispatch). Create it from the Shell CLSID with
    /// Activator and cast; calls go through IDispatch by DispId, so only the members used are
    /// declared.
    /// </summary>
    [ComImport, Guid("D8F015C0-C278-11CE-A49E-444553540000"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Shell
    {
        /// <summary>
        /// The folder for a path (or a special-folder number), or null when it does not exist.
        /// </summary>
        [DispId(0x60020002)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Folder NameSpace([In, MarshalAs(UnmanagedType.Struct)] object vDir);
    }

    /// <summary>
    /// A shortcut (.lnk) as returned by FolderItem.GetLink (IShellLinkDual), bound by DispId.
    /// </summary>
    [ComImport, Guid("88A05C00-F000-11CE-8350-444553540000"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ShellLinkObject
    {
        /// <summary>
        /// The target path of the shortcut.
        /// </summary>
        [DispId(0x60020000)]
        string Path { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }
}
