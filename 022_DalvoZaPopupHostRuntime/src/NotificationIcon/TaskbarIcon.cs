using System.Threading;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace DalvoZa.Popup.Host.Runtime.NotificationIcon
{
    /// <summary>
    /// The tray icon (H.NotifyIcon.Wpf) with what the host's balloons ask of it: a balloon that can
    /// replace the one on screen, and a close timer that can be stopped while the pointer is over
    /// the balloon and armed again when it leaves.
    /// </summary>
    public class TaskbarIcon : H.NotifyIcon.TaskbarIcon
    {
        private readonly Timer _closeTimer;
        private int? _balloonTimeout;

        public TaskbarIcon()
        {
            _closeTimer = new Timer(state => Dispatcher.BeginInvoke(new System.Action(CloseBalloon)));
        }

        public static new TaskbarIcon GetParentTaskbarIcon(DependencyObject element)
        {
            return H.NotifyIcon.TaskbarIcon.GetParentTaskbarIcon(element) as TaskbarIcon;
        }

        /// <summary>
        /// With updateIfAvailable a balloon on screen takes the new content and stays up for the new
        /// timeout; otherwise the balloon on screen closes and the new one opens.
        /// </summary>
        public void ShowCustomBalloon(UIElement balloon, PopupAnimation animation, int? timeout, bool updateIfAvailable)
        {
            _balloonTimeout = timeout;
            if (updateIfAvailable && CustomBalloon != null && CustomBalloon.IsOpen)
            {
                SetParentTaskbarIcon(balloon, this);
                CustomBalloon.Child = balloon;
                SetBalloonCloseTimer();
                return;
            }
            _closeTimer.Change(Timeout.Infinite, Timeout.Infinite);
            ShowCustomBalloon(balloon, animation, timeout);
        }

        /// <summary>Keeps the balloon up until it is closed or the timer is set again.</summary>
        public new void ResetBalloonCloseTimer()
        {
            base.ResetBalloonCloseTimer();
            _closeTimer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>Closes the balloon after the timeout it was shown with.</summary>
        public void SetBalloonCloseTimer()
        {
            if (_balloonTimeout.HasValue)
                _closeTimer.Change(_balloonTimeout.Value, Timeout.Infinite);
        }
    }
}
