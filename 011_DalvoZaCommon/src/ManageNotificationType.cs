/*
 * Notification channel, Email or Popup, with None as the zero default.
 */
using System;
namespace DalvoZa.Common
{
    [Serializable()]
    public enum ManageNotificationType
    {
        None = 0,
        Email = 1,
        Popup = 2
    }

}
