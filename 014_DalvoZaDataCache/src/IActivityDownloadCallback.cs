/*
 * Callback for an activity download: status, the request, a manual flag, errors and the last check
 * time.
 */
using DalvoZa.Data;
using System;

namespace DalvoZa.DataCache
{
    public interface IActivityDownloadCallback
    {
        void OnDownloadedActivity(DataCacheDownloadStatus status, ActivityDispatchRequest request, bool bIsManualRequest);

        void OnError(String Error, int ErrorMessage);

        void LastActivityChecTime(DateTime time);

    }
}
