/*
 * Enums for where equipment data is imported from, how equipment is flagged and how its cost is
 * set.
 */
using System;

namespace DalvoZa.Common
{
    [Serializable]
    public enum EquipmentImportSource
    {
        None = 0,
        File = 1,
        DCA = 2,
        Network = 3
    }

    [Serializable]
    public enum EquipmentFlagType
    {
        None = 0,
        MeterOnly = 1,
        ExcludeFromAnalytics = 2
    }

    /// <summary>
    /// Cost options run from 0 to 4; Disabled at 1 differs from None at 0, which is the default.
    /// </summary>
    [Serializable]
    public enum EquipmentCostOptions
    {
        None = 0,
        Disabled = 1,
        SetByGroup = 2,
        SetByEquipment = 3,
        PriceCatalog = 4
    }
}
