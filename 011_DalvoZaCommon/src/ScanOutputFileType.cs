/*
 * Scan output file formats with fixed numbers 0 to 3; each carries a ScanConfiguration display
 * text and a resource key.
 */
namespace DalvoZa.Common;

public enum ScanOutputFileType
{
    [ModuleType(DisplayText = "Default", ModuleType = DalvoZa.Common.ModuleType.ScanConfiguration, ResourceKey = "Scan_Default")]
    Default = 0,

    [ModuleType(DisplayText = "PDF", ModuleType = DalvoZa.Common.ModuleType.ScanConfiguration, ResourceKey = "Scan_PDF")]
    PDF = 1,

    /// <summary>
    /// The display text is TIF while the resource key is Scan_TIFF.
    /// </summary>
    [ModuleType(DisplayText = "TIF", ModuleType = DalvoZa.Common.ModuleType.ScanConfiguration, ResourceKey = "Scan_TIFF")]
    TIF = 2,

    [ModuleType(DisplayText = "JPEG", ModuleType = DalvoZa.Common.ModuleType.ScanConfiguration, ResourceKey = "Scan_JPEG")]
    JPEG = 3,
}
