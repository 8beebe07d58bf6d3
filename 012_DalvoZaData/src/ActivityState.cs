namespace DalvoZa.Data
{
    /// <summary>
    ///  Activity state list ids
    /// </summary>
    public enum ActivityState
    {
        /// <summary>
        /// This is stored as an ID, so the values must not change.
        /// </summary>
        None = 1,
        SendtoDalsarix = 2,
        shippedExternally = SendtoDalsarix,
        Matched = 3,
        Pending = 4,
        Current = 5,
        InProgress = 6,
        ActivityFinalCheckPassed = 7,
        Completed = 8
    }
}
