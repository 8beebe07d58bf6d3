/*
 * Notification map target kind (User, Group or Department), with None as 0.
 */
using System;
namespace DalvoZa.Common
{
    [Serializable()]
    public enum ManageNotificationMapType
    {
        None = 0,
        User = 1,
        Group = 2,
        Department = 3
    }

}
