/*
 * Shows a taskbar balloon in two modes: a plain text balloon with a small close image, or a server
 * notification whose buttons are built from a ServerMessage. The constructor stores the newest
 * balloon in BalloonInstance and hooks the parent TaskbarIcon's closing event. Hover handlers
 * reset and restart the icon's close timer until closing has begun. Each action, snooze and
 * close-for-day click passes an action name and the notification id to Program.Instance, then asks
 * the icon to close the balloon. The static IsWaitingforUserAction flag is shared by every
 * instance, and this class only ever sets it to false.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DalvoZa.Business.Entity.DC;

namespace DalvoZa.Popup.Host.Runtime.NotificationIcon
{
    /// <summary>
    /// Interaction logic for FancyBalloon.xaml
    /// </summary>
    public partial class FancyBalloon : UserControl
    {
        /// <summary>
        /// Static, so clearing it from any balloon clears it for all of them.
        /// </summary>
        public static bool IsWaitingforUserAction = false;

        /// <summary>
        /// Singleton instance
        /// </summary>
        public static FancyBalloon BalloonInstance = null;

        /// <summary>
        /// Set once the balloon has started closing.
        /// </summary>
        private bool isClosing;
        /// <summary>
        /// Whether the balloon shows a server notification.
        /// </summary>
        private bool isServerNotification;

        private bool allowClose;

        /// <summary>
        /// Null for plain balloons; the snooze, action and close-for-day handlers read
        /// NotificationID.Value from it, so they need a server message.
        /// </summary>
        private ServerMessage _serverMessage;

        /// <summary>
        /// Gets/sets the text shown in the balloon.
        /// </summary>
        public string BalloonText
        {
            get { return (string)GetValue(BalloonTextProperty); }
            set
            {
                SetValue(BalloonTextProperty, value);
                // Only assignments through this CLR setter update the tooltip; values set by
                // binding or style go straight to the dependency property and skip this line.
                txtB.ToolTip = value;
            }
        }

        // Using a DependencyProperty as the backing store for BalloonText.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty BalloonTextProperty =
            DependencyProperty.Register("BalloonText", typeof(string), typeof(FancyBalloon), new FrameworkPropertyMetadata(""));

        /// <summary>
        /// Creates the balloon, optionally for a server notification.
        /// </summary>
        public FancyBalloon(ServerMessage serverMessage = null)
        {
            BalloonInstance = this;
            InitializeComponent();
            // Makes OnBalloonClosing run when the icon starts closing the balloon.
            TaskbarIcon.AddBalloonClosingHandler(this, OnBalloonClosing);
            if (serverMessage != null)
            {
                isServerNotification = true;
                _serverMessage = serverMessage;
                BuildUIForServerNotification();
            }
            else
                imgClose.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Build UI elements for Server Messages
        /// Based on Msg Types
        /// </summary>
        private void BuildUIForServerNotification()
        {
            btnAction1.Visibility = Visibility.Visible;

            // Only the first two actions are shown. With fewer than two, the else branch still
            // reads Actions[0], so at least one action is required.
            if (_serverMessage.Actions.Count >= 2)
            {
                btnAction1.Visibility = Visibility.Visible;
                btnAction2.Visibility = Visibility.Visible;

                btnAction1.Content = _serverMessage.Actions[0].DisplayText;
                btnAction2.Content = _serverMessage.Actions[1].DisplayText;
                if (_serverMessage.AllowSnooze)
                {
                    btnSnooze.Visibility = Visibility.Visible;

                    var snoozeConsumeCount = Program.Instance.GetUserNotificationAvilabeSnoozeCount(_serverMessage.NotificationID.Value);

                    // When NumberOfSnooze equals the returned count, the label has no suffix; e.g.
                    // NumberOfSnooze 3 and a count of 2 gives text_snooze followed by " (2)".
                    if (_serverMessage.NumberOfSnooze == snoozeConsumeCount)
                        btnSnooze.Content = resources.Locale.Resources.text_snooze;
                    else
                        btnSnooze.Content = resources.Locale.Resources.text_snooze + " (" + snoozeConsumeCount.ToString() + ")";
                }
            }
            else
            {
                //One action
                btnAction1.Visibility = Visibility.Visible;
                btnAction2.Visibility = Visibility.Collapsed;

                btnAction1.Content = _serverMessage.Actions[0].DisplayText;
                if (_serverMessage.AllowSnooze)
                {
                    btnSnooze.Visibility = Visibility.Visible;

                    var snoozeConsumeCount = Program.Instance.GetUserNotificationAvilabeSnoozeCount(_serverMessage.NotificationID.Value);

                    if (_serverMessage.NumberOfSnooze == snoozeConsumeCount)
                        btnSnooze.Content = resources.Locale.Resources.text_snooze;
                    else
                        btnSnooze.Content = resources.Locale.Resources.text_snooze + " (" + snoozeConsumeCount.ToString() + ")";

                    // With the second button collapsed, this fixed margin moves the snooze button
                    // to a different position.
                    btnSnooze.Margin = new Thickness(183, 92, 0, 13);
                }
            }

            //setting close for the day button
            TimeSpan ts = DateTime.Now.Date.Subtract(_serverMessage.Expiry);

            //Serve notification expired
            if (ts.Days >= 0)
            {
                // Today's midnight minus Expiry, truncated to whole days: an expiry at 15:00 today
                // gives -15h, so Days is 0 and the button hides. An expiry tomorrow at 10:00 gives
                // -34h, so Days is -1 and it stays visible.
                BiggerimgClose.Visibility = Visibility.Collapsed;
            }

        }

        /// <summary>
        /// This gets called when the balloon is ready to be closed.
        /// </summary>
        private void OnBalloonClosing(object sender, RoutedEventArgs e)
        {
            e.Handled = true; //suppresses the popup from being closed immediately
            // Once set, the hover handlers stop resetting or restarting the close timer.
            isClosing = true;
            if(isServerNotification)
            { 
            // Plain balloons leave the shared flag untouched when closing this way.
            IsWaitingforUserAction = false;
            }
        }

        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Unlike OnBalloonClosing, this clears the flag for plain balloons too.
            IsWaitingforUserAction = false;
            TaskbarIcon.GetParentTaskbarIcon(this).CloseBalloon();
        }


        #region popup animation hover events

        /// <summary>
        /// When user hovers over the balloon, we want it to stay up indefinitely - or at least until they move the cursor away.
        /// </summary>
        private void grid_MouseEnter(object sender, MouseEventArgs e)
        {
            // Hovering must not hold the balloon open once closing has started.
            if (isClosing) return;

            TaskbarIcon.GetParentTaskbarIcon(this).ResetBalloonCloseTimer();
        }

        private void grid_MouseLeave(object sender, MouseEventArgs e)
        {
            if (isClosing) return;
            TaskbarIcon.GetParentTaskbarIcon(this).SetBalloonCloseTimer();
        }


        private void BiggerGrid_MouseEnter(object sender, MouseEventArgs e)
        {
            if (isClosing) return;

            TaskbarIcon.GetParentTaskbarIcon(this).ResetBalloonCloseTimer();
        }

        private void BiggerGrid_MouseLeave(object sender, MouseEventArgs e)
        {
            // Unlike grid_MouseLeave, leaving the bigger grid does not restart the timer for
            // server notifications.
            if (isClosing || isServerNotification) return;

            TaskbarIcon.GetParentTaskbarIcon(this).SetBalloonCloseTimer();

        }


        /// <summary>
        /// Closes the hosting popup once the fade-out animation has completed.
        /// </summary>
        private void OnFadeOutCompleted(object sender, EventArgs e)
        {
            // Requires the balloon to sit directly inside a Popup. Any other parent makes the cast
            // throw, and a null parent fails on the next line.
            System.Windows.Controls.Primitives.Popup pp = (System.Windows.Controls.Primitives.Popup)this.Parent;
            pp.IsOpen = false;

            if (isServerNotification)
            {
                IsWaitingforUserAction = false;
            }
        }

        #endregion


        private void btnSnooze_Click(object sender, RoutedEventArgs e)
        {
            // The action name tells Program which button was pressed. Every button handler follows
            // the same order: report the click, clear the flag, then close.
            Program.Instance.ProcessNotificationActionClick("snooze", _serverMessage.NotificationID.Value);//Snooze-action, nid
            IsWaitingforUserAction = false;
            TaskbarIcon.GetParentTaskbarIcon(this).CloseBalloon();
        }

        private void btnAction1_Click(object sender, RoutedEventArgs e)
        {
            Program.Instance.ProcessNotificationActionClick("action1", _serverMessage.NotificationID.Value);
            IsWaitingforUserAction = false;
            TaskbarIcon.GetParentTaskbarIcon(this).CloseBalloon();
        }

        private void btnAction2_Click(object sender, RoutedEventArgs e)
        {
            Program.Instance.ProcessNotificationActionClick("action2", _serverMessage.NotificationID.Value);
            IsWaitingforUserAction = false;
            TaskbarIcon.GetParentTaskbarIcon(this).CloseBalloon();
        }

        /// <summary>
        /// Closes the balloon tip.
        /// </summary>
        public void CloseBallonTips()
        {
            // Public entry point for closing from outside, for example through BalloonInstance.
            TaskbarIcon.GetParentTaskbarIcon(this).CloseBalloon();
        }

        private void BiggerimgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Reachable only while the image is visible, which requires the expiry to fall after
            // today.
            Program.Instance.ProcessNotificationActionClick("closeforday", _serverMessage.NotificationID.Value);
            IsWaitingforUserAction = false;
            TaskbarIcon.GetParentTaskbarIcon(this).CloseBalloon();
        }
    }
}
