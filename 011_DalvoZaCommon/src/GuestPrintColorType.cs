/*
 * Three-way colour setting whose display texts read Default, No and Yes.
 */
namespace DalvoZa.Common
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public enum GuestPrintColorType
    {
        [ModuleTypeAttribute(DisplayText = "Default", ModuleType = ModuleType.Activities, ResourceKey = "GuestPrintColor_Default")]
        Default = 0,
        /// <summary>
        /// Shown as "No", meaning colour is off.
        /// </summary>
        [ModuleTypeAttribute(DisplayText = "No", ModuleType = ModuleType.Activities, ResourceKey = "GuestPrintColor_No")]
        BlackAndWhite = 1,
        /// <summary>
        /// Shown as "Yes"; value 2.
        /// </summary>
        [ModuleTypeAttribute(DisplayText = "Yes", ModuleType = ModuleType.Activities, ResourceKey = "GuestPrintColor_Yes")]
        Color = 2
    }
}
