namespace SYSAVEL.ErrorLogger
{
    /// <summary>
    /// Marks the entries of an upload feed (vaults and files).
    /// </summary>
    public interface IFeedContract
    {
    }

    /// <summary>
    /// Where a file of an upload feed stands.
    /// </summary>
    public enum ProcessFileStatus
    {
        Pending,
        Processed
    }
}
