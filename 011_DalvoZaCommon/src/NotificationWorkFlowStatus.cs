/*
 * Review workflow states from ReviewPending (1) to ReviewInActive (5), with None as 0.
 */
using System;
namespace DalvoZa.Common {
    [Serializable()]
    public enum NotificationWorkFlowStatus {
        None = 0,
        ReviewPending = 1,
        ReviewInProgress = 2,
        ReviewCompleted = 3,
        ReviewBlocked = 4,
        ReviewInActive = 5
    }
}
