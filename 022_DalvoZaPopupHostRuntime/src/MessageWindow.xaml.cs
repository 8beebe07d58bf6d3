/*
 * Shows a modal message or yes/no dialog and returns the user's choice as a bool. A static
 * dictionary, keyed by message text, keeps answers the user asked to remember. Later calls with
 * the same text return the stored answer without showing a window, until ClearSelections empties
 * it. The dialog will not close until a result is set, and a window hook swallows the keyboard
 * command that opens the system menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace DalvoZa.Popup.Host.Runtime
{
    /// <summary>
    ///     Interaction logic for MessageWindow.xaml
    /// </summary>
    public partial class MessageWindow : Window
    {
        /// <summary>
        /// These are Win32 message and system-command values that WndProc compares against.
        /// </summary>
        private const int WM_SYSCOMMAND = 0x112;
        private const int SC_KEYMENU = 0xF100;

        /// <summary>
        /// Shared by all dialogs: the key is the exact message text and the value is the result
        /// chosen while Remember was checked.
        /// </summary>
        private static IDictionary<string, bool> rememberChoice = new Dictionary<string, bool>();

        public MessageWindow()
        {
            InitializeComponent();
        }

        public static bool ShowMessageDialog(string message, Window parent = null, ModalButtons buttons = ModalButtons.Ok,
            bool showRememberChoice = false, Severity severityImage = Severity.Information)
        {
            // A remembered message short-circuits, so no window is created and the owner is not
            // touched.
            if (rememberChoice.ContainsKey(message)) return rememberChoice[message];
            var dialog = new MessageWindow();
            dialog.Closing += (o, e) =>
            {
                // Cancels any close, such as the title-bar button, until Yes or No has set
                // DialogResult; this also keeps the .Value read at the end from meeting null.
                if (!(o as MessageWindow).DialogResult.HasValue) e.Cancel = true;
            };

            dialog.Loaded += (o, e) =>
            {
                var source = HwndSource.FromHwnd(new WindowInteropHelper(dialog).Handle);
                // The hook needs a window handle, which exists only once the window has loaded.
                source.AddHook(WndProc);
            };

            var parentLoaded = parent != null && parent.IsLoaded;
            dialog.Owner = parentLoaded ? parent : null;
            dialog.WindowStartupLocation = parentLoaded ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen;
            dialog.Remember.Visibility = showRememberChoice ? Visibility.Visible : Visibility.Hidden;
            if (buttons == ModalButtons.Ok)
            {
                dialog.Ok.Visibility = Visibility.Visible;
                dialog.Yes.Visibility = Visibility.Collapsed;
                dialog.Ok.Focus();
            }
            else
            {
                dialog.Ok.Visibility = Visibility.Collapsed;
                dialog.Yes.Visibility = Visibility.Visible;
                dialog.No.Focus();
            }

            dialog.MessageTextBlock.Text = message;
            // The image path comes from the enum name, so Severity.Warning gives
            // Resources/Images/severity-Warning.png.
            dialog.IconImage.Source = severityImage == Severity.None
                ? null
                : new BitmapImage(new Uri("Resources/Images/severity-" + severityImage + ".png", UriKind.Relative));
            return dialog.ShowDialog().Value;
        }

        public static void ClearSelections()
        {
            rememberChoice.Clear();
        }

        public static bool Remembering => rememberChoice != null && rememberChoice.Any();

        private void HideHandlerDialog()
        {
            // Dictionary.Add throws on a duplicate key; ShowMessageDialog returns early for stored
            // text, so stored text never reaches this point again.
            if (Remember.IsChecked.HasValue && Remember.IsChecked.Value)
                rememberChoice.Add(MessageTextBlock.Text, DialogResult.HasValue && DialogResult.Value);

            if (Owner != null)
                Owner.IsEnabled = true;
            Close();
        }

        private void YesClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            HideHandlerDialog();
        }

        private void NoClick(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            HideHandlerDialog();
        }

        private static IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam,
            ref bool handled)
        {
            // Marking SC_KEYMENU as handled stops the system menu from opening from the keyboard.
            if (msg == WM_SYSCOMMAND && wParam == (IntPtr)SC_KEYMENU)
                handled = true;
            return IntPtr.Zero;
        }

        public enum Severity
        {
            None,
            Information,
            Warning,
            Error,
            Exception,
            Question
        }

        public enum ModalButtons
        {
            YesNo,
            Ok
        }
    }
}
