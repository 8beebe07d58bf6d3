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
        UnknowError = 0
    }

    /// <summary>
    /// The number is compared against the int from GetServerType, so these values must keep
    /// matching the settings.
    /// </summary>
    public enum EnumServerConnectionType
    {
        IISAPI = 1,
        WCF = 2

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
        Text = 3 //text box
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
        Center = 0
    }
}
