/*
 * Scan page orientations with fixed numbers 0 to 2 and ScanConfiguration display text.
 */
namespace DalvoZa.Common;

public enum ScanPageOrientation
{
    [ModuleType(DisplayText = "Default", ModuleType = ModuleType.ScanConfiguration, ResourceKey = "Scan_Default")]
    Default = 0,

    /// <summary>
    /// The member name and resource key use the spelling Protrait, while the display text reads
    /// Portrait.
    /// </summary>
    [ModuleType(DisplayText = "Portrait", ModuleType = ModuleType.ScanConfiguration, ResourceKey = "Scan_Protrait")]
    Protrait = 1,

    [ModuleType(DisplayText = "Landscape", ModuleType = ModuleType.ScanConfiguration, ResourceKey = "Scan_LandScape")]
    Landscape = 2,
}
