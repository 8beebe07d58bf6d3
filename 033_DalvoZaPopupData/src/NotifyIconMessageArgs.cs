using System;
using DalvoZa.Business.Entity.DC;

namespace DalvoZa.Popup.Data
{
    /// <summary>
    /// One notification for the tray: a balloon (title, message, severity, how long it shows) and
    /// the tray icon to switch to. Plugins hand it to the host through ShowNotificationMessage.
    /// </summary>
    [Serializable]
    public class NotifyIconMessageArgs : EventArgs
    {
        public string Title { get; set; }

        public string Message { get; set; }

        /// <summary>
        /// File name of the tray icon to show, such as "app_icon_failed.ico"; empty keeps the icon.
        /// </summary>
        public string IconName { get; set; }

        public NotifyMessageType NotificationType { get; set; }

        public MessageSeverity Severity { get; set; }

        /// <summary>
        /// Milliseconds the balloon stays up; 0 or less means the default.
        /// </summary>
        public int TimeToShow { get; set; }

        /// <summary>
        /// Shows the balloon even when the user turned balloon tips off.
        /// </summary>
        public bool ForceMessage { get; set; }

        /// <summary>
        /// What a double click on the balloon starts (a URL or a program).
        /// </summary>
        public string InvokeOnClickCommand { get; set; }

        /// <summary>
        /// Replaces the balloon on screen, if any, instead of closing it and showing a new one.
        /// </summary>
        public bool UpdateIfAvailable { get; set; }

        /// <summary>
        /// The server notification behind a Message_Question_Focus_App balloon.
        /// </summary>
        public ServerMessage ServerMessage { get; set; }
    }
}
