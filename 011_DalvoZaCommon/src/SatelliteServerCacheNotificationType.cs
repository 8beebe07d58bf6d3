/*
 * Cache notification kinds; 1, 2 and 4 occupy separate bits, so they can be combined.
 */
namespace DalvoZa.Common;

using System;

[Serializable]
public enum SatelliteServerCacheNotificationType
{
    None = 0,
    PullCacheRaw = 1,
    PullCacheMultipart = 2,
    PushCacheMultipart = 4
}
