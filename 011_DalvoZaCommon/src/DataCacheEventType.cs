/*
 * Data cache events: cache expired (1) or new cache loaded (2). No member has the value zero.
 */
using System;

namespace DalvoZa.Common
{
    [Serializable]
    public enum DataCacheEventType
    {
        Expired = 1,
        NewCacheLoaded = 2
    }
}
