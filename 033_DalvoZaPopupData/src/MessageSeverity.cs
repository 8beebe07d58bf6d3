using System;

namespace DalvoZa.Popup.Data
{
    /// <summary>
    /// Severity of a notification; the balloon takes its colour and image from it.
    /// </summary>
    [Serializable]
    public enum MessageSeverity
    {
        Normal = 0,
        Information = 1,
        Info = Information,
        Medium = 2,
        Warning = 3,
        Error = 4
    }
}
