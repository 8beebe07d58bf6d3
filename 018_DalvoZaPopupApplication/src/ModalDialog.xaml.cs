/*
 * Shows a message window with an icon, Ok or Yes/No buttons and an optional remember checkbox, in
 * three ways: two blocking variants that return the user's answer and one non-blocking variant
 * that returns at once. All three first look up the message text in a static dictionary of
 * remembered answers and skip the window when an answer is stored. HideHandlerDialog fills that
 * dictionary and ClearSelections empties it. Each window hooks its native message loop on load so
 * that keyboard activation of the system menu is swallowed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace DalvoZa.Popup.Application
{
    public partial class ModalDialog
    {
        public enum ModalButtons { YesNo, Ok }
        /// <summary>
        /// Every name except None is put into the icon path, so Warning loads
        /// resources/Images/severity-Warning.png.
        /// </summary>
        public enum Severity { None, Information, Warning, Error, Exception, Question }

        /// <summary>
        /// Shared by every dialog in the process and keyed by the exact message text; the value is
        /// the DialogResult chosen while the remember box was checked.
        /// </summary>
        private static IDictionary<string, bool> rememberChoice = new Dictionary<string, bool>();
        private const int WM_SYSCOMMAND = 0x112;
        private const int SC_KEYMENU = 0xF100;
        /// <summary>
        /// Only the modeless variant sets this to false; the button handlers then close without
        /// touching DialogResult, which WPF allows only on a window shown with ShowDialog.
        /// </summary>
        public bool IsModel = true;

        public ModalDialog()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Blocking variant that always uses a 190 by 400 size and, without a parent, forces the
        /// window topmost and activates it; it returns the answer once the window closes.
        /// </summary>
        public static bool ShowMessageDialogEx(string message, Window parent = null
                                , ModalButtons buttons = ModalButtons.Ok, bool showRememberChoice = false
                                , Severity severityImage = Severity.Information)
        {
            // A remembered answer returns immediately, and all other arguments are then ignored.
            if (rememberChoice.ContainsKey(message))
            {
                return rememberChoice[message];
            }

            ModalDialog dlg = new ModalDialog();
            // Cancels any close that does not come from a button setting DialogResult, such as the
            // title bar close, so ShowDialog always returns a value and .Value never meets null.
            dlg.Closing += (o, e) => { if (!(o as ModalDialog).DialogResult.HasValue) { e.Cancel = true; } };
            // The native window handle exists only after loading, so the hook that filters
            // system-menu keys is attached here.
            dlg.Loaded += (o, e) =>
                {
                    IntPtr handle = new WindowInteropHelper(dlg).Handle;
                    HwndSource.FromHwnd(handle).AddHook(new HwndSourceHook(WndProc));
                };

            if (parent != null)
            {
                // Only a loaded parent becomes Owner and centres the dialog; an unloaded parent
                // leaves the dialog unowned and centred on screen.
                dlg.Owner = parent.IsLoaded ? parent : null;
                dlg.WindowStartupLocation = parent.IsLoaded ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen;
            }
            else
            {
                dlg.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                dlg.Topmost = true;
                dlg.Activate();
            }

            dlg.Remember.Visibility = showRememberChoice ? Visibility.Visible : Visibility.Hidden;

            dlg.Height = 190;
            dlg.Width = 400;

            // Ok shows the Ok button and hides Yes; YesNo does the reverse and puts the initial
            // focus on No.
            if (buttons == ModalButtons.Ok)
            {
                dlg.Ok.Visibility = Visibility.Visible;
                dlg.Yes.Visibility = Visibility.Hidden;
                dlg.Ok.Focus();
            }
            else
            {
                dlg.Ok.Visibility = Visibility.Hidden;
                dlg.Yes.Visibility = Visibility.Visible;
                dlg.No.Focus();
            }

            dlg.MessageTextBlock.Text = message;
            dlg.IconImage.Source = (severityImage == Severity.None) ? null : new BitmapImage(new Uri("resources/Images/severity-" + severityImage + ".png", UriKind.Relative));

            return dlg.ShowDialog().Value;
        }

        /// <summary>
        /// Non-blocking variant: there is no close guard, the window opens with Show, and the
        /// method returns true at once, so the caller never learns the answer. Because its buttons
        /// skip HideHandlerDialog, checking the remember box stores nothing.
        /// </summary>
        public static bool ShowMessageDialogModeless(string message, Window parent = null
                                , ModalButtons buttons = ModalButtons.Ok, bool showRememberChoice = false
                                , Severity severityImage = Severity.Information)
        {
            if (rememberChoice.ContainsKey(message))
            {
                return rememberChoice[message];
            }

            ModalDialog dlg = new ModalDialog();
            dlg.IsModel = false;
            dlg.Loaded += (o, e) =>
            {
                IntPtr handle = new WindowInteropHelper(dlg).Handle;
                HwndSource.FromHwnd(handle).AddHook(new HwndSourceHook(WndProc));
            };

            if (parent != null)
            {
                dlg.Owner = parent.IsLoaded ? parent : null;
                dlg.WindowStartupLocation = parent.IsLoaded ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen;
            }
            else
            {
                dlg.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }

            dlg.Remember.Visibility = showRememberChoice ? Visibility.Visible : Visibility.Hidden;

            // A message with at least one newline, such as "a\nb" splitting into two parts, gets
            // the fixed 190 by 400 size; a single line keeps the window's own size.
            string[] strMsgs = message.Split('\n');
            if (strMsgs != null && strMsgs.Length > 1)
            {
                dlg.Height = 190;
                dlg.Width = 400;
            }

            if (buttons == ModalButtons.Ok)
            {
                dlg.Ok.Visibility = Visibility.Visible;
                dlg.Yes.Visibility = Visibility.Hidden;
                dlg.Ok.Focus();
            }
            else
            {
                dlg.Ok.Visibility = Visibility.Hidden;
                dlg.Yes.Visibility = Visibility.Visible;
                dlg.No.Focus();
            }

            dlg.MessageTextBlock.Text = message;
            dlg.IconImage.Source = (severityImage == Severity.None) ? null : new BitmapImage(new Uri("resources/Images/severity-" + severityImage + ".png", UriKind.Relative));

            dlg.Show();
            return true;
        }

        /// <summary>
        /// Blocking variant like ShowMessageDialogEx, but it does not force the window topmost and
        /// applies the fixed size only to multi-line messages.
        /// </summary>
        public static bool ShowMessageDialog(string message, Window parent = null
                                , ModalButtons buttons = ModalButtons.Ok, bool showRememberChoice = false
                                , Severity severityImage = Severity.Information)
        {
            if (rememberChoice.ContainsKey(message))
            {
                return rememberChoice[message];
            }

            ModalDialog dlg = new ModalDialog();
            dlg.Closing += (o, e) => { if (!(o as ModalDialog).DialogResult.HasValue) { e.Cancel = true; } };
            dlg.Loaded += (o, e) =>
            {
                IntPtr handle = new WindowInteropHelper(dlg).Handle;
                HwndSource.FromHwnd(handle).AddHook(new HwndSourceHook(WndProc));
            };

            if (parent != null)
            {
                dlg.Owner = parent.IsLoaded ? parent : null;
                dlg.WindowStartupLocation = parent.IsLoaded ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen;
            }
            else
            {
                dlg.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }

            dlg.Remember.Visibility = showRememberChoice ? Visibility.Visible : Visibility.Hidden;

            string[] strMsgs = message.Split('\n');
            if(strMsgs != null && strMsgs.Length > 1) {
                dlg.Height = 190;
                dlg.Width = 400;
            }

            if (buttons == ModalButtons.Ok)
            {
                dlg.Ok.Visibility = Visibility.Visible;
                dlg.Yes.Visibility = Visibility.Hidden;
                dlg.Ok.Focus();
            }
            else
            {
                dlg.Ok.Visibility = Visibility.Hidden;
                dlg.Yes.Visibility = Visibility.Visible;
                dlg.No.Focus();
            }

            dlg.MessageTextBlock.Text = message;
            dlg.IconImage.Source = (severityImage == Severity.None) ? null : new BitmapImage(new Uri("resources/Images/severity-" + severityImage + ".png", UriKind.Relative));

            return dlg.ShowDialog().Value;
        }

        public static void ClearSelections()
        {
            rememberChoice.Clear();
        }

        public static bool Remembering
        {
            get
            {
                return rememberChoice != null && rememberChoice.Any();
            }
        }

        /// <summary>
        /// Records the current DialogResult under the message text when the remember box is
        /// checked, then closes; callers set DialogResult first, so the stored value is the answer
        /// given.
        /// </summary>
        private void HideHandlerDialog() 
        {
            if (Remember.IsChecked.HasValue && Remember.IsChecked.Value)
            {
                rememberChoice.Add(MessageTextBlock.Text, DialogResult.HasValue && DialogResult.Value);
            }

            Close();
        }
        /// <summary>
        /// In the modeless case the window just closes, since assigning DialogResult there would
        /// throw.
        /// </summary>
        private void YesClick(object sender, RoutedEventArgs e)
        {
            if(IsModel == false) {
                Close();
                return;
            }
            DialogResult = true;
            HideHandlerDialog();
        }

        private void NoClick(object sender, RoutedEventArgs e)
        {
            if (IsModel == false)
            {
                Close();
                return;
            }
            DialogResult = false;
            HideHandlerDialog();
        }

        /// <summary>
        /// Whenever the window loses activation it makes itself topmost and reactivates, keeping it
        /// in front of other windows.
        /// </summary>
        private void OnDeactivated(object sender, EventArgs e)
        {
            this.Topmost = true;
            this.Activate();
        }       

        /// <summary>
        /// Marks SC_KEYMENU system commands as handled so a keystroke cannot open the window menu;
        /// every other message is left unhandled and passed on.
        /// </summary>
        private static System.IntPtr WndProc(System.IntPtr hwnd, int msg, System.IntPtr wParam, System.IntPtr lParam, ref bool handled)
        {
            if (msg == WM_SYSCOMMAND && wParam == new IntPtr(SC_KEYMENU))
            {
                handled = true;
            }
            return IntPtr.Zero;
        }  
       
       
    }
}
