/*
 * Callback that receives the upload request, its activity table, an overall success flag and error
 * text.
 */
using System;
using DalvoZa.Data;

namespace DalvoZa.DataCache
{
    public interface IActivityUploaderCallback
    {
        void OnCompleteUpload(ActivityDispatchRequest request, System.Collections.Hashtable ActivityList, bool bOverAllStatus, String Error);
    }
}
