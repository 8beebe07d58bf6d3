using System;

namespace DalvoZa.Popup.Data
{
    /// <summary>
    /// How a notification is shown: as a balloon, as a question the user must answer (a server
    /// notification), or only as a tray icon change.
    /// </summary>
    [Serializable]
    public enum NotifyMessageType
    {
        None = 0,
        info = 1,
        Warning = 2,
        Full = 3,
        ToolTip = 4,
        ToolTipAndSoundNotifyIconType = 5,
        Message_Question = 6,
        Message_Question_Focus_App = 7,
        Message_Question_NoFocus_App = 8,
        serverMessage = 9,
        // The names the popup application (018) uses, and those of its plug-ins' messages
        // (PluginNotifyMessageType), which it maps by name.
        Balloon = 10,
        ShowBalloonTip = Balloon,
        Message = Balloon,
        UpdateIcon = 11,
        ChangeIcon = UpdateIcon,
        Error = 12,
        Persistent = 13,
        Both = 14
    }
}
