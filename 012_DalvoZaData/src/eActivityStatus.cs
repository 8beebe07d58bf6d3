namespace DalvoZa.Data
{
/// <summary>
/// This list exactly describes the activity status, it's generally maps to Activity table for [Status]
/// column
/// 
/// </summary>
    public enum eActivityStatus
    {
        /// <summary>
        /// This maps to Activity.[Status]. The values have a gap between 4 and 10.
        /// </summary>
        Pending = 1,
        Waiting = 2,
        Accecepted = 3,
        Billied = 4,
        Recorded = 10,
        Matched = Pending,
        ReadyForSend = Pending,
        FinalPrintCheckPassed = Pending,
        Error = Pending,
        Cancel = 11,
        Complete = 12,
        CompletedByUser = Complete,
        Locked = Complete,
        NotStarted = Complete,
        Initializing = 13,
        MarkedForAutoCompletion = 14,
        PendingUpload = 15
    }
}
