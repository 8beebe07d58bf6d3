using System.ComponentModel;
using System.Windows;

using DalvoZa.Popup.Application.NotificationIcon.Interop;
using Brush = System.Windows.Media.Brush;
using Clipboard = System.Windows.Clipboard;
using DataFormats = System.Windows.DataFormats;
using DataObject = System.Windows.DataObject;
using DebuggerBrowsableState = System.Diagnostics.DebuggerBrowsableState;
using DebuggerBrowsableAttribute = System.Diagnostics.DebuggerBrowsableAttribute;
using Icon = System.Drawing.Icon;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using MouseEvent = DalvoZa.Popup.Application.NotificationIcon.Interop.MouseEvent;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using TaskbarIcon = System.Windows.Forms.NotifyIcon;

namespace DalvoZa.Popup.Application.NotificationIcon
{
    /// <summary>
    /// Values are implicit and follow declaration order from 0 to 6, so inserting a member shifts
    /// every later value.
    /// </summary>
    public enum PopupActivationMode
    {
        /// <summary>
        /// Only when the icon itself has been left-clicked
        /// </summary>
        LeftClick,
        /// <summary>
        /// Only when the icon itself has been right-clicked
        /// </summary>
        RightClick,
        /// <summary>
        /// Only when the icon itself has been double-clicked
        /// </summary>
        DoubleClick,
        /// <summary>
        /// When the icon has been left-clicked or right-clicked.
        /// </summary>
        LeftOrRightClick,
        /// <summary>
        /// When the icon has been left-clicked or double-clicked.
        /// </summary>
        LeftOrDoubleClick,
        /// <summary>
        /// When the icon has been middle-clicked
        /// </summary>
        MiddleClick,
        /// <summary>
        /// Whenever it comes to it.
        /// </summary>
        All,
    }

    /// <summary>
    /// None is 0, so an unset or default BalloonIcon means no icon.
    /// </summary>
    public enum BalloonIcon
    {
        None,
        Info,
        Warning,
        Error
    }
}
