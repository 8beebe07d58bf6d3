using System;
namespace DalvoZa.Business.Entity.DC
{
    /// <summary>
    /// Enum for action in dynamic notification
    /// </summary>
    [Serializable]
    public enum NotificationActionType
    {
        /// <summary>
        /// For URL
        /// </summary>
        URL = 1,
        /// <summary>
        /// For button
        /// </summary>
        Button = 2
    }
}
