/*
 * Kinds of device service, with None as 0, the default.
 */
using System;

namespace DalvoZa.Common
{
    [Serializable]
    public enum DeviceServiceType
    {
        None = 0,
        PrintQueue = 1,
        CopyTracking = 2,
        Custom = 3
    }
}
