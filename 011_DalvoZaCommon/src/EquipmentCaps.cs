/*
 * Equipment capabilities as separate bits from 1 to 32, though the enum has no [Flags] attribute.
 */
using System;

namespace DalvoZa.Common
{
    [Serializable]
    public enum EquipmentCaps
    {
        Print = 1,
        Fax = 2,
        Copy = 4,
        Scan = 8,
        Color = 16,
        Duplex = 32,

    }
}
