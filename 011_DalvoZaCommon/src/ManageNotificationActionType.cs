/*
 * Include or Exclude action for notification management, with None as 0.
 */
using System;
namespace DalvoZa.Common
{
    [Serializable()]
    public enum ManageNotificationActionType
    {
        None = 0,
        Include = 1,
        Exclude = 2
    }

}
