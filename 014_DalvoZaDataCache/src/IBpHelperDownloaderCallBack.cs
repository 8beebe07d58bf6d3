/*
 * Callback reporting the status and version string of a downloaded helper.
 */
namespace DalvoZa.DataCache
{
    public interface IBpHelperDownloaderCallBack
    {
        void OnNewHelperDownloaded(DataCacheDownloadStatus status, string version);
    }
}
