/*
 * Three-way duplex setting whose display texts read Default, No and Yes.
 */
namespace DalvoZa.Common
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public enum GuestPrintDuplexType
    {
        [ModuleTypeAttribute(DisplayText = "Default", ModuleType = ModuleType.Activities, ResourceKey = "GuestPrintDuplex_Default")]
        Default = 0,
        /// <summary>
        /// Shown as "No", meaning one-sided output.
        /// </summary>
        [ModuleTypeAttribute(DisplayText = "No", ModuleType = ModuleType.Activities, ResourceKey = "GuestPrintDuplex_No")]
        Simplex = 1,
        /// <summary>
        /// Shown as "Yes" for two-sided; value 2.
        /// </summary>
        [ModuleTypeAttribute(DisplayText = "Yes", ModuleType = ModuleType.Activities, ResourceKey = "GuestPrintDuplex_Yes")]
        Duplex = 2
    }
}
