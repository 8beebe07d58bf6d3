using System.Runtime.InteropServices;
using System.Drawing;

namespace DalvoZa.Popup.Application.NotificationIcon.Interop
{
    /// <summary>
    /// Hidden matches the Win32 NIS_HIDDEN state flag, and Visible is the absence of that flag.
    /// </summary>
    public enum IconState
    {
        Visible = 0x00000000,
        Hidden = 0x00000001,
    }

    /// <summary>
    /// Values are implicit, from 0 to 8 in declaration order.
    /// </summary>
    public enum MouseEvent
    {
        MouseMove,
        IconRightMouseDown,
        IconLeftMouseDown,
        IconRightMouseUp,
        IconLeftMouseUp,
        IconMiddleMouseDown,
        IconMiddleMouseUp,
        IconDoubleClick,
        BalloonToolTipClicked,
    };

    /// <summary>
    /// The explicit values match the Shell_NotifyIcon message codes from NIM_ADD to NIM_SETVERSION
    /// and must not be renumbered.
    /// </summary>
    public enum NotifyCommand
    {
        Add = 0x00000000,
        Modify = 0x00000001,
        Delete = 0x00000002,
        SetFocus = 0x00000003,
        /// <summary>
        /// SetVersion uses the value from NotifyIconVersion, where 3 selects the Windows 2000
        /// behaviour and 4 the Vista behaviour.
        /// </summary>
        SetVersion = 0x00000004,
    };

    /// <summary>
    /// Specifies the valid versions of the notification area.
    /// </summary>
    public enum NotifyIconVersion
    {
        /// <summary>
        /// The standard version of the notification area. Used by Windows 95, 
        /// Windows 98, Windows 98 Second Edition, and Windows Me. 
        /// </summary>
        Win95 = 0,
        /// <summary>
        /// Windows 2000 and later: The enhanced version of the notification area.
        /// The taskbar status area application sends this message to select the
        /// version 5.0 or later interface. After the version 5.0 interface is
        /// selected, applications will receive the version-5.0 behaviors described in the
        /// Uid and UType member descriptions. These behaviors cannot be exited, but
        /// selecting the version-0 behaviors (by sending a Win95 message). 
        /// </summary>
        Win2000 = 3,
        /// <summary>
        /// Windows Vista and later: Enables a notification icon's  associated tooltip 
        /// to behave according to Windows Vista  and later user interface guidelines.
        /// </summary>
        Vista = 4
    }

    /// <summary>
    /// The X and Y position of a point.
    /// </summary>
    /// <remarks>
    /// This is a wrapper for the POINT structure.
    /// </remarks>
    [StructLayout(LayoutKind.Sequential)]
    public struct Point
    {
        /// <summary>
        /// The horizontal position of the point on the screen.
        /// </summary>
        public int X;
        /// <summary>
        /// The vertical position of the point on the screen.
        /// </summary>
        public int Y;
    }
}
