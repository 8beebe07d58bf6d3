/*
 * Map object kind with implicit values: SubZone 1, Device 2, IPZone 3.
 */
using System;
namespace DalvoZa.Common
{
    [Serializable()]
    public enum MapObjectType { None = 0, SubZone, Device,IPZone }
}
