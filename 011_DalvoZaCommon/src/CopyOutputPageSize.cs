
/*
 * Lists the page sizes a copy can be output on, with the same ModuleType attribute pattern of
 * display text, CopyConfiguration module and resource key. Names and values mirror
 * CopyOriginalPageSize from 0 to 12, so converting between the two by integer keeps the same size.
 */
namespace DalvoZa.Common
{
    public enum CopyOutputPageSize
    {
        /// <summary>
        /// Zero is the value of an unset field, and it means the output takes the original's size
        /// rather than a fixed sheet.
        /// </summary>
        [ModuleType(DisplayText = "Match original", ModuleType = ModuleType.CopyConfiguration, ResourceKey = "CopyOutputPageSize_Default")]
        Default = 0,

        [ModuleType(DisplayText = "A3 (11.69 X 16.53)", ModuleType = ModuleType.CopyConfiguration, ResourceKey = "CopyOutputPageSize_A3")]
        A3 = 1,

        [ModuleType(DisplayText = "A4 (8.27 X 11.69)", ModuleType = ModuleType.CopyConfiguration, ResourceKey = "CopyOutputPageSize_A4")]
        A4 = 2,

        [ModuleType(DisplayText = "Letter (8.5 X 11)", ModuleType = ModuleType.CopyConfiguration, ResourceKey = "CopyOutputPageSize_Letter")]
        Letter = 3,

        [ModuleType(DisplayText = "Legal (8.5 X 14)", ModuleType = ModuleType.CopyConfiguration, ResourceKey = "CopyOutputPageSize_Legal")]
        Legal = 4,

        [ModuleType(DisplayText = "Ledger (11 X 17)", ModuleType = ModuleType.CopyConfiguration, ResourceKey = "CopyOutputPageSize_Ledger")]
        Ledger = 5,

        [ModuleType(DisplayText = "Mixed", ModuleType = ModuleType.CopyConfiguration, ResourceKey = "CopyOutputPageSize_Mixed")]
        Mixed = 6,

        [ModuleType(DisplayText = "Mixed Letter Legal", ModuleType = ModuleType.CopyConfiguration, ResourceKey = "CopyOutputPageSize_Mixed_Letter_Legal")]
        MixedLetterLegal = 7,

        [ModuleType(DisplayText = "Mixed A4/A3", ModuleType = ModuleType.CopyConfiguration, ResourceKey = "CopyOutputPageSize_MixedA4A3")]
        MixedA4A3 = 8,

        [ModuleType(DisplayText = "Mixed Letter Ledger", ModuleType = ModuleType.CopyConfiguration, ResourceKey = "CopyOutputPageSize_Mixed_Letter_Ledger")]
        MixedLetterLedger = 9,

        /// <summary>
        /// These three share their Scan_ resource keys with CopyOriginalPageSize, so changing the
        /// text of one of those keys changes what both enums show.
        /// </summary>
        [ModuleType(DisplayText = "A4R (11.69 X 8.27)", ModuleType = ModuleType.CopyConfiguration, ResourceKey = "Scan_A4R")]
        A4R = 10,

        [ModuleType(DisplayText = "LetterR (11 X 8.5)", ModuleType = ModuleType.CopyConfiguration, ResourceKey = "Scan_LetterR")]
        LetterR = 11,

        [ModuleType(DisplayText = "ARCH-B (12 X 18)", ModuleType = ModuleType.CopyConfiguration, ResourceKey = "Scan_ARCHB")]
        ARCHB = 12
    }
}
