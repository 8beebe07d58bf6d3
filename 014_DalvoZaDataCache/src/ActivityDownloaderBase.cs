/*
 * Defines overridable entry points for getting an activity dispatch request from a server. One
 * works synchronously, returning a status and an out result; the other works asynchronously
 * through a callback. Both base bodies throw NotImplementedException, so a derived class must
 * override whichever one its callers use.
 */
using System;
using System.Net.Security;

using Cyvaro.FrameWork.LogManagement;
using Cyvaro.FrameWork;

using DalvoZa.Data;
using DalvoZa.Common;
using DalvoZa.Data.Contracts;


namespace DalvoZa.DataCache
{
    public class ActivityDownloaderBase
    {
        public ActivityDownloaderBase()
        {
        }


        public virtual DataCacheDownloadStatus Download(string server, int serverPort, out ActivityDispatchRequest activities)
        {
            throw new NotImplementedException();
        }

        public virtual void DownloadAsync(string strServer, int ServerPort, IActivityDownloadCallback callback, bool bIsManual)
        {
            throw new NotImplementedException();
        }
    }
}
