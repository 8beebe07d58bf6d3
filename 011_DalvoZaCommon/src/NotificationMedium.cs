/*
 * Notification medium in which BillingPopUp (1) is the only non-zero member.
 */
using System;
namespace DalvoZa.Common
{
    [Serializable()]
    public enum NotificationMedium
    {
        None = 0,
        BillingPopUp = 1
    }
}
