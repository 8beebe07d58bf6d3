namespace DalvoZa.Popup.Host.Runtime
{
    /// <summary>
    /// Outcome of a data-cache download as the host reads it. The downloader answers Updated when
    /// it applied a new cache and LatestAvilable when the server has nothing newer; they are the
    /// Success and NoUpdate the configuration manager acts on.
    /// </summary>
    public enum CacheUpdateStatus
    {
        Error = Failed,
        Failed = 0,
        Success = 1,
        Updated = Success,
        NoUpdate = 2,
        LatestAvilable = NoUpdate
    }
}
