/*
 * Activity state ids where seven names share the value 2, so once stored those states read the
 * same.
 */
namespace DalvoZa.Data
{
    /// <summary>
    ///  Activity state list ids
    /// </summary>
    public enum ActivityState
    {
        None = 1,
        SendtoDalsarix = 2,
        shippedExternally = SendtoDalsarix,
        Matched = SendtoDalsarix,
        Current = SendtoDalsarix,
        InProgress = SendtoDalsarix,
        ActivityFinalCheckPassed = SendtoDalsarix,
        Completed = SendtoDalsarix,
        Pending = 3
    }
}
