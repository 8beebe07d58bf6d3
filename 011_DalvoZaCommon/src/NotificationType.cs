/*
 * Notification kind in which ActivityReview (1) is the only value besides None.
 */
using System;
namespace DalvoZa.Common {
    [Serializable()]
    public enum NotificationType {
        None = 0,
        ActivityReview = 1
    }
}
