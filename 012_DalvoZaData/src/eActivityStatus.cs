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
        Matched = 11,
        Cancel = 12,
        Complete = 13,
        CompletedByUser = 14,
        Error = 15,
        FinalPrintCheckPassed = 16,
        Initializing = 17,
        Locked = 18,
        MarkedForAutoCompletion = 19,
        NotStarted = 20,
        PendingUpload = 21,
        ReadyForSend = 22
    }
}
