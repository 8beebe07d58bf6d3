/*
 * Declares a Web API activity downloader whose only member is a constructor calling
 * ActivityDownloaderBase.
 */
using DalvoZa.Data;
using DalvoZa.Common;
using Cyvaro.FrameWork;
using Cyvaro.FrameWork.LogManagement;
namespace DalvoZa.DataCache
{
    class ActivityDownloaderWebApi : ActivityDownloaderBase
    {
        public ActivityDownloaderWebApi()
            : base()
        {
        }
    }
}
