using System;
using System.Collections.Generic;

namespace DalvoZa.Business.Entity.DC
{
    /// <summary>
    /// A dynamic notification from the server, read from a user notification's MessageData and
    /// shown by the popup host as a balloon with its action buttons.
    /// </summary>
    [Serializable]
    public class ServerMessage
    {
        public Guid? NotificationID { get; set; }

        public string Title { get; set; }

        public string Message { get; set; }

        public List<ServerMessageAction> Actions { get; set; }

        public bool AllowSnooze { get; set; }

        public int NumberOfSnooze { get; set; }

        public DateTime Expiry { get; set; }
    }

    /// <summary>
    /// One button of a server notification: a URL to open or a plain button.
    /// </summary>
    [Serializable]
    public class ServerMessageAction
    {
        public NotificationActionType ActionType { get; set; }

        public string DisplayText { get; set; }

        public string Value { get; set; }
    }
}
