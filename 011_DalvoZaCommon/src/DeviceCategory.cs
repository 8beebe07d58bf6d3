/*
 * Holds three small enums, for equipment kind, equipment cost type and how favorites are shown,
 * each member numbered explicitly.
 */
using System;

namespace DalvoZa.Common
{
    [Serializable]
    public enum EquipmentType
    {
        None = 0,
        Printer = 1,
        Scanner = 2,
        Cutter = 3,
        Multifunction = 4,
        Plotter = 5
    }

    [Serializable]
    public enum EquipmentCostTypes
    {
        None = 0,
        Regular = 1,
        Coverage = 2,
        /// <summary>
        /// Standard shares value 1 with Regular, so both names parse to the same value and turning
        /// 1 back into text may give either name.
        /// </summary>
        Standard = Regular
    }

    [Serializable]
    public enum FavoritesDisplayOption
    {
        HistoryItems = 1,
        FilterByDepartments = 2,
        Default = 3
    }
}
