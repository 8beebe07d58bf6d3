/*
 * Popup positions on screen; Center is 0, the default, even though it is listed last.
 */
using System;

namespace DalvoZa.Common
{
    [Serializable]
    public enum EnumPopupPosition
    {
        LeftTop = 1,
        RightTop = 2,
        LeftBotton = 3,
        RightBottom = 4,
        Center = 0
    }
}
