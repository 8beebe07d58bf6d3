/*
 * Scan page sizes with fixed numbers 0 to 12, each carrying ScanConfiguration display text and a
 * resource key. For single sizes the display text gives width by height in inches. The mixed
 * members cover originals of more than one size.
 */
namespace DalvoZa.Common;

public enum ScanPageSize
{
    /// <summary>
    /// Default is shown as Auto, yet it shares the Scan_Default key used by the Default members of
    /// other scan enums.
    /// </summary>
    [ModuleType(DisplayText = "Auto", ModuleType = ModuleType.ScanConfiguration, ResourceKey = "Scan_Default")]
    Default = 0,

    [ModuleType(DisplayText = "A3 (11.69 X 16.53)", ModuleType = ModuleType.ScanConfiguration, ResourceKey = "Scan_A3")]
    A3 = 1,

    [ModuleType(DisplayText = "A4 (8.27 X 11.69)", ModuleType = ModuleType.ScanConfiguration, ResourceKey = "Scan_A4")]
    A4 = 2,

    [ModuleType(DisplayText = "Letter (8.5 X 11)", ModuleType = ModuleType.ScanConfiguration, ResourceKey = "Scan_Letter")]
    Letter = 3,

    [ModuleType(DisplayText = "Legal (8.5 X 14)", ModuleType = ModuleType.ScanConfiguration, ResourceKey = "Scan_Legal")]
    Legal = 4,

    [ModuleType(DisplayText = "Ledger (11 X 17)", ModuleType = ModuleType.ScanConfiguration, ResourceKey = "Scan_Ledger")]
    Ledger = 5,

    /// <summary>
    /// Mixed gives no size pair, while the next three name the sizes they combine.
    /// </summary>
    [ModuleType(DisplayText = "Mixed", ModuleType = ModuleType.ScanConfiguration, ResourceKey = "Scan_Mixed")]
    Mixed = 6,

    [ModuleType(DisplayText = "Mixed Letter Legal", ModuleType = ModuleType.ScanConfiguration, ResourceKey = "Scan_Mixed_Letter_Legal")]
    MixedLetterLegal = 7,

    [ModuleType(DisplayText = "Mixed A4/A3", ModuleType = ModuleType.ScanConfiguration, ResourceKey = "Scan_MixedA4A3")]
    MixedA4A3 = 8,

    [ModuleType(DisplayText = "Mixed Letter Ledger", ModuleType = ModuleType.ScanConfiguration, ResourceKey = "Scan_Mixed_Letter_Ledger")]
    MixedLetterLedger = 9,

    /// <summary>
    /// A4R and LetterR swap the width and height of A4 and Letter; for example, A4 at 8.27 X 11.69
    /// becomes 11.69 X 8.27.
    /// </summary>
    [ModuleType(DisplayText = "A4R (11.69 X 8.27)", ModuleType = ModuleType.ScanConfiguration, ResourceKey = "Scan_A4R")]
    A4R = 10,

    [ModuleType(DisplayText = "LetterR (11 X 8.5)", ModuleType = ModuleType.ScanConfiguration, ResourceKey = "Scan_LetterR")]
    LetterR = 11,

    [ModuleType(DisplayText = "ARCH-B (12 X 18)", ModuleType = ModuleType.ScanConfiguration, ResourceKey = "Scan_ARCHB")]
    ARCHB = 12,
}
