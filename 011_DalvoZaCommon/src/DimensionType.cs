/*
 * Lists units of measure, tagging each of the first four for the Tasks module with a caption and a
 * resource key.
 */
using System;

namespace DalvoZa.Common
{
    [Serializable]
    public enum DimensionType
    {
        [ModuleTypeAttribute(DisplayText = "Points", ModuleType = ModuleType.Tasks, ResourceKey = "Points")]
        Points = 0,
        [ModuleTypeAttribute(DisplayText = "MMBy10", ModuleType = ModuleType.Tasks, ResourceKey = "MMBy10")]
        MMBy10 = 1,
        [ModuleTypeAttribute(DisplayText = "Inch", ModuleType = ModuleType.Tasks, ResourceKey = "Inch")]
        Inch = 2,
        [ModuleTypeAttribute(DisplayText = "None", ModuleType = ModuleType.Tasks, ResourceKey = "None")]
        None = 99,
        /// <summary>
        /// DontChange has no ModuleTypeAttribute, so code reading that attribute finds nothing for
        /// it; None sits at 99 and DontChange at 100, apart from the units at 0 to 2.
        /// </summary>
        DontChange = 100
    }
}
