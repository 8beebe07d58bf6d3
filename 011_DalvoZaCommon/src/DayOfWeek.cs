/*
 * Days of the week as bit values, from Sunday 1 to Saturday 64, so days can be combined. For
 * example, Monday | Friday is 34 and all seven together make 127. Each member has a Description
 * and a Device-module ModuleType attribute with the short label.
 */
using System;
using System.ComponentModel;

namespace DalvoZa.Common
{
    [Serializable]
    public enum DayOfWeek : int
    {
        
        [ModuleType(DisplayText = "None", ModuleType = ModuleType.Device, ResourceKey = "DaysOfWeek_None")]
        [Description("None")]
        None = 0,

        [ModuleType(DisplayText = "Sun", ModuleType = ModuleType.Device, ResourceKey = "DaysOfWeek_Sun")]
        [Description("Sun")]
        Sunday = 1,

        [ModuleType(DisplayText = "Mon", ModuleType = ModuleType.Device, ResourceKey = "DaysOfWeek_Mon")]
        [Description("Mon")]
        Monday = 2,

        [ModuleType(DisplayText = "Tue", ModuleType = ModuleType.Device, ResourceKey = "DaysOfWeek_Tue")]
        [Description("Tue")]
        Tuesday = 4,

        [ModuleType(DisplayText = "Wed", ModuleType = ModuleType.Device, ResourceKey = "DaysOfWeek_Wed")]
        [Description("Wed")]
        Wednesday = 8,

        [ModuleType(DisplayText = "Thus", ModuleType = ModuleType.Device, ResourceKey = "DaysOfWeek_Thus")]
        [Description("Thus")]
        Thursday = 16,

        [ModuleType(DisplayText = "Fri", ModuleType = ModuleType.Device, ResourceKey = "DaysOfWeek_Fri")]
        [Description("Fri")]
        Friday = 32,

        [ModuleType(DisplayText = "Sat", ModuleType = ModuleType.Device, ResourceKey = "DaysOfWeek_Sat")]
        [Description("Sat")]
        Saturday = 64
    }
}
