using System;
using MouseEvent = DalvoZa.Popup.Application.NotificationIcon.Interop.MouseEvent;
using NotifyCommand = DalvoZa.Popup.Application.NotificationIcon.Interop.NotifyCommand;
using NotifyIconVersion = DalvoZa.Popup.Application.NotificationIcon.Interop.NotifyIconVersion;
using Point = DalvoZa.Popup.Application.NotificationIcon.Interop.Point;


namespace DalvoZa.Popup.Application.NotificationIcon.Interop
{
    /// <summary>
    /// The signature of the delegate used in WNDCLASSEX.
    /// </summary>
    public delegate long WindowProcedureHandler(IntPtr hwnd, uint uMsg,
        uint wparam, uint lparam);
}
