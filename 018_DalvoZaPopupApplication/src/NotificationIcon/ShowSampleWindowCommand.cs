/*
 * Shows the window that the helper GetTaskbarWindow returns for the parameter, and is enabled only
 * while that window exists and is hidden. After showing it, InvalidateRequerySuggested makes WPF
 * query CanExecute again.
 */
using System.Windows;
using System.Windows.Interop;

using System.Windows.Controls;

using System.Windows.Input;

namespace DalvoZa.Popup.Application.NotificationIcon
{
    public class ShowSampleWindowCommand : CommandBase<ShowSampleWindowCommand>
    {
        public override void Execute(object parameter)
        {
            GetTaskbarWindow( parameter ).Show();
            CommandManager.InvalidateRequerySuggested();
        }

        public override bool CanExecute(object parameter)
        {
            Window  taskbarWindow = GetTaskbarWindow(parameter);
            
            return taskbarWindow != null && !taskbarWindow.IsVisible;
        }

    }

}
