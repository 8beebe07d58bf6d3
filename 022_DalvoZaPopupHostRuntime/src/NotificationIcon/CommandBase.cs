using System;
using System.Windows;
using System.Windows.Input;

namespace DalvoZa.Popup.Host.Runtime.NotificationIcon
{
    /// <summary>
    /// Base of the tray's window commands: the command parameter is an element of the window the
    /// command acts on.
    /// </summary>
    public abstract class CommandBase<T> : ICommand where T : CommandBase<T>
    {
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public abstract void Execute(object parameter);

        public abstract bool CanExecute(object parameter);

        /// <summary>The window that holds the element given as command parameter, or null.</summary>
        protected Window GetTaskbarWindow(object commandParameter)
        {
            DependencyObject element = commandParameter as DependencyObject;
            return element == null ? null : Window.GetWindow(element);
        }
    }
}
