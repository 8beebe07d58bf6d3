/*
 * Scan color choices with fixed numbers; each member carries a ScanConfiguration display text and
 * a resource key.
 */
namespace DalvoZa.Common;

public enum ScanColorOption
{
    /// <summary>
    /// Default reuses the Scan_Default key that other scan option enums also use.
    /// </summary>
    [ModuleType(DisplayText = "Default", ModuleType = ModuleType.ScanConfiguration, ResourceKey = "Scan_Default")]
    Default = 0,

    [ModuleType(DisplayText = "Color", ModuleType = ModuleType.ScanConfiguration, ResourceKey = "Scan_Color")]
    Color = 1,

    [ModuleType(DisplayText = "B&W", ModuleType = ModuleType.ScanConfiguration, ResourceKey = "Scan_BAndW")]
    BW = 2
}
