/*
 * Scan feed sides with fixed numbers and ScanConfiguration display text.
 */
namespace DalvoZa.Common;

public enum ScanFeedType
{
    [ModuleType(DisplayText = "Default", ModuleType = ModuleType.ScanConfiguration, ResourceKey = "Scan_Default")]
    Default = 0,

    /// <summary>
    /// One-sided and two-sided use the Scan_Simplex and Scan_Duplex resource keys.
    /// </summary>
    [ModuleType(DisplayText = "One-sided", ModuleType = ModuleType.ScanConfiguration, ResourceKey = "Scan_Simplex")]
    OneSided = 1,

    [ModuleType(DisplayText = "Two-sided", ModuleType = ModuleType.ScanConfiguration, ResourceKey = "Scan_Duplex")]
    TwoSided = 2,
}
