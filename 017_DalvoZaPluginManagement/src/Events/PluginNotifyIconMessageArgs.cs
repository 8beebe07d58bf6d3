/*
 * Carries the content of one notification-icon message as event data: title, text, icon name,
 * type, display time, force flag, severity and click command. Every member but Severity is a plain
 * get/set over a backing field with no validation, so strings start null, TimeToShow 0 and
 * ForceMessage false.
 */
using System;

namespace DalvoZa.PluginManagement.Events
{
    public class PluginNotifyIconMessageArgs : EventArgs
    {

        #region Message Properties
        private String _Title;
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        private String _Message;
        public string Message
        {
            get { return _Message; }
            set { _Message = value; }
        }
        private String _IconName;
        public string IconName
        {
            get { return _IconName; }
            set { _IconName = value; }
        }
        /// <summary>
        /// Unless set, this holds the PluginNotifyMessageType member whose value is 0.
        /// </summary>
        private PluginNotifyMessageType _NotificationType;
        public PluginNotifyMessageType NotificationType
        {
            get { return _NotificationType; }
            set { _NotificationType = value; }
        }
        private int _TimeToShow;
        public int TimeToShow
        {
            get { return _TimeToShow; }
            set { _TimeToShow = value; }
        }
        private Boolean _ForceMessage;
        public Boolean ForceMessage
        {
            get { return _ForceMessage; }
            set { _ForceMessage = value; }
        }
        /// <summary>
        /// Severity is a public field rather than a property, and the only member given a
        /// non-default starting value, Information.
        /// </summary>
        public PluginMessageSeverity Severity = PluginMessageSeverity.Information;
        private String _InvokeOnClickCommand;
        public string InvokeOnClickCommand
        {
            get { return _InvokeOnClickCommand; }
            set { _InvokeOnClickCommand = value; }
        }
        #endregion
    }
}
