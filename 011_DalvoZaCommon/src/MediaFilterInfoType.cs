/*
 * Black or Color media filter. There are no explicit values, so Black is 0, the default.
 */
using System;
namespace DalvoZa.Common
{
    [Serializable()]
    public enum MediaFilterInfoType
    {
        Black,
        Color
    }
}
