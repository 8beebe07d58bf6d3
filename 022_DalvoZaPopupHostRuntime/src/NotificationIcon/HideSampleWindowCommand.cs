using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DalvoZa.Popup.Host.Runtime.NotificationIcon
{
    /// <summary>
    /// Simple example command that closes the sample window.
    /// </summary>
    public class HideSampleWindowCommand : CommandBase<HideSampleWindowCommand>
    {
        /// <summary>
        /// Closes the sample window specified as the command parameter.
        /// </summary>
        public override void Execute(object parameter)
        {
            // Execute assumes CanExecute returned true; a null window here would throw on Hide.
            var window = GetTaskbarWindow(parameter);
            window.Hide();
            // Visibility changed, so WPF re-queries CanExecute and the Show and Hide commands swap
            // their enabled state.
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Only allows execution if the sample window is shown.
        /// </summary>
        public override bool CanExecute(object parameter)
        {
            var window = GetTaskbarWindow(parameter);
            return window != null && window.IsVisible;
        }
    }

    /// <summary>
    /// Simple example command that shows the sample window.
    /// </summary>
    public class ShowSampleWindowCommand : CommandBase<ShowSampleWindowCommand>
    {
        /// <summary>
        /// Shows the sample window specified in the command parameter.
        /// </summary>
        public override void Execute(object parameter)
        {
            var window = GetTaskbarWindow(parameter);
            window.Show();
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Only allows execution if the sample window is closed.
        /// </summary>
        public override bool CanExecute(object parameter)
        {
            var window = GetTaskbarWindow(parameter);
            // This is the exact inverse of the Hide condition, so only one of the two commands is
            // enabled at a time.
            return window != null && window.IsVisible == false;
        }
    }
}
