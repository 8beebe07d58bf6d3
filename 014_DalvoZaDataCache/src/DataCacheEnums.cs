using System.Collections.Generic;

using DalvoZa.Common;

namespace DalvoZa.DataCache
{
    /// <summary>
    /// UnknowError is 0, so a zero value from an uninitialised field reads as this status.
    /// </summary>
    public enum DataCacheDownloadStatus
    {
        NewCacheDownloaded = 1,
        NoUpdateAvailable = 2,
        FailedtoParseCache = 3,
        FailedToConnectServer = 4,
        CacheDisableAtServer = 5,
        UnknowError = 0,
        // The names the parsers and the popup application use.
        DataOk = NewCacheDownloaded,
        Success = NewCacheDownloaded,
        NewActivtyAvailable = NewCacheDownloaded,
        NotChanged = NoUpdateAvailable,
        DataNotChanged = NoUpdateAvailable,
        NoUpdate = NoUpdateAvailable,
        NO_UPDATES_FOUND = NoUpdateAvailable,
        NoDataFound = FailedtoParseCache,
        Failed = FailedToConnectServer,
        Error = UnknowError,
        Timeout = 6
    }

    /// <summary>
    /// The number is compared against the int from GetServerType, so these values must keep
    /// matching the settings.
    /// </summary>
    public enum EnumServerConnectionType
    {
        IISAPI = 1,
        WCF = 2,
        ServerGateway = IISAPI,
        regularservertype = IISAPI
    }

    public enum EnumSortType
    {
        AtoZ = 1,
        ZtoA = 2
    }

    public enum eFiledSelectionType
    {


        /// <summary>
        /// The user must select one value from the list and may also type a value in the field. 
        /// </summary>
        DropDown = 1,//Drop down

        /// <summary>
        /// The user must select one value from the list.
        /// </summary>
        DropList = 2,//Drop List

        /// <summary>
        /// Text box
        /// </summary>
        Text = 3, //text box

        /// <summary>
        /// A field whose typed value must match an entry of the list, as DropList.
        /// </summary>
        filtered = DropList,
        STANDARD = DropList,
        List = 4,
        eFiledSelectionType_Table = 5
    }

    /// <summary>
    /// Center is 0, so it is also the value of a default-initialised field.
    /// </summary>
    public enum EnumPopupPosition
    {
        LeftTop = 1,
        RightTop = 2,
        LeftBotton = 3,
        RightBottom = 4,
        Center = 0,
        None = Center,
        TopLeft = LeftTop,
        TopRight = RightTop,
        BottomLeft = LeftBotton,
        BottomRight = RightBottom
    }

    /// <summary>
    /// Values of AplEntry.AccessType, the access attribute of an access-policy item.
    /// </summary>
    public static class EnumAccessType
    {
        public const int Block = 0;
        public const int Allow = 1;
    }
}
