/*
 * Scan resolutions with fixed ordinal numbers 0 to 5 and ScanConfiguration display text.
 */
namespace DalvoZa.Common;

public enum ScanResolution
{
    [ModuleType(DisplayText = "Default", ModuleType = ModuleType.ScanConfiguration, ResourceKey = "Scan_Default")]
    Default = 0,

    /// <summary>
    /// These numbers are ordinals, not dots per inch. R600X600 is 5, so code that needs the
    /// resolution must map the member rather than use its value.
    /// </summary>
    [ModuleType(DisplayText = "100 X 100", ModuleType = ModuleType.ScanConfiguration, ResourceKey = "Scan_R100X100")]
    R100X100 = 1,

    [ModuleType(DisplayText = "200 X 200", ModuleType = ModuleType.ScanConfiguration, ResourceKey = "Scan_R200X200")]
    R200X200 = 2,

    [ModuleType(DisplayText = "300 X 300", ModuleType = ModuleType.ScanConfiguration, ResourceKey = "Scan_R300X300")]
    R300X300 = 3,

    [ModuleType(DisplayText = "400 X 400", ModuleType = ModuleType.ScanConfiguration, ResourceKey = "Scan_R400X400")]
    R400X400 = 4,

    [ModuleType(DisplayText = "600 X 600", ModuleType = ModuleType.ScanConfiguration, ResourceKey = "Scan_R600X600")]
    R600X600 = 5,
}
