/*
 * Flags for printer enumeration, one bit each from 1 to 64, which callers combine with bitwise OR.
 */
using System;

namespace DalvoZa.Common
{
    [Serializable]
    [Flags]
    public enum DriverTypes
    {
        PRINTER_ENUM_DEFAULT = 0x0001,  //2^0   1
        PRINTER_ENUM_LOCAL = 0x0002,  //2^1   2
        PRINTER_ENUM_CONNECTIONS = 0x0004,  // 2^2   4
        /// <summary>
        /// FAVORITE shares bit 0x0004 with CONNECTIONS, so a combined value cannot tell them apart.
        /// </summary>
        PRINTER_ENUM_FAVORITE = 0x0004,
        PRINTER_ENUM_NAME = 0x0008,  // 2^3   8
        PRINTER_ENUM_REMOTE = 0x0010,  // 2^4  16
        PRINTER_ENUM_SHARED = 0x0020,  // 2^5  32
        PRINTER_ENUM_NETWORK = 0x0040  // 2^6  64
    }
}
