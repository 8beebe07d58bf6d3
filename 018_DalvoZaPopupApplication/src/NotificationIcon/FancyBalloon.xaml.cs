using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using H.NotifyIcon;

namespace DalvoZa.Popup.Application.NotificationIcon
{
    /// <summary>
    /// The popup's tray balloon (a port of the host's FancyBalloon): BalloonText is the heading,
    /// BalloonMessage the text of Message. It stays up while the pointer is over it.
    /// </summary>
    public partial class FancyBalloon : UserControl
    {
        /// <summary>
        /// Set once the balloon has started closing.
        /// </summary>
        private bool isClosing;

        public string BalloonText
        {
            get { return (string)GetValue(BalloonTextProperty); }
            set
            {
                SetValue(BalloonTextProperty, value);
                Heading.ToolTip = value;
            }
        }

        public static readonly DependencyProperty BalloonTextProperty =
            DependencyProperty.Register("BalloonText", typeof(string), typeof(FancyBalloon), new FrameworkPropertyMetadata(""));

        /// <summary>
        /// The message under the heading.
        /// </summary>
        public string BalloonMessage
        {
            get { return Message.Text; }
            set { Message.Text = value; }
        }

        public FancyBalloon()
        {
            InitializeComponent();
            TaskbarIcon.AddBalloonClosingHandler(this, OnBalloonClosing);
        }

        /// <summary>
        /// Keeps the popup open while the FadeOut storyboard runs; OnFadeOutCompleted closes it.
        /// </summary>
        private void OnBalloonClosing(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            isClosing = true;
        }

        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            TaskbarIcon.GetParentTaskbarIcon(this).CloseBalloon();
        }

        /// <summary>
        /// The balloon stays up while the pointer is over it.
        /// </summary>
        private void grid_MouseEnter(object sender, MouseEventArgs e)
        {
            if (isClosing) return;
            TaskbarIcon.GetParentTaskbarIcon(this).ResetBalloonCloseTimer();
        }

        /// <summary>
        /// The close timer was stopped on entering, so leaving closes the balloon.
        /// </summary>
        private void grid_MouseLeave(object sender, MouseEventArgs e)
        {
            if (isClosing) return;
            TaskbarIcon.GetParentTaskbarIcon(this).CloseBalloon();
        }

        /// <summary>
        /// Closes the hosting popup once the fade-out animation has completed.
        /// </summary>
        private void OnFadeOutCompleted(object sender, EventArgs e)
        {
            System.Windows.Controls.Primitives.Popup pp = this.Parent as System.Windows.Controls.Primitives.Popup;
            if (pp != null)
            {
                pp.IsOpen = false;
            }
        }
    }
}
