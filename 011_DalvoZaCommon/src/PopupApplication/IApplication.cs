using System;

namespace DalvoZa.Common.PopupApplication
{
    /// <summary>
    /// The popup application as the data-cache monitor thread sees it.
    /// </summary>
    public interface IApplication : IApplicationSettings
    {
        /// <summary>Refresh interval of the data cache in seconds; zero or less means the default.</summary>
        int GetCacheInterval();

        /// <summary>The DalvoZa.DataCache.IActivityDownloadCallback that receives pending activities.</summary>
        object GetActivityCallbackNotifier();

        bool ShowBalloonTip(EnumPopupUserMessage MessageType, string Title, string Message);

        bool OnError(string ModuleName, Exception eErrorInfo);
    }
}
