
/*
 * Lists the original-document page sizes a copy configuration can name. Each member carries a
 * ModuleType attribute with display text, the CopyConfiguration module and a localization resource
 * key. Names and integer values pair one-to-one with CopyOutputPageSize, so a cast through int
 * turns this A4 (2) into the output A4 (2). Only the meaning of the zero member differs between
 * the two enums.
 */
namespace DalvoZa.Common
{
    public enum CopyOriginalPageSize
    {
        /// <summary>
        /// Zero is the value of any unset field of this type, so an unassigned value reads as
        /// automatic size.
        /// </summary>
        [ModuleType(DisplayText = "Auto", ModuleType = ModuleType.CopyConfiguration,ResourceKey = "CopyOriginalPageSize_Auto")]
        Default = 0,

        [ModuleType(DisplayText = "A3 (11.69 X 16.53)", ModuleType = ModuleType.CopyConfiguration, ResourceKey = "CopyOriginalPageSize_A3")]
        A3 = 1,

        [ModuleType(DisplayText = "A4 (8.27 X 11.69)", ModuleType = ModuleType.CopyConfiguration, ResourceKey = "CopyOriginalPageSize_A4")]
        A4 = 2,

        [ModuleType(DisplayText = "Letter (8.5 X 11)", ModuleType = ModuleType.CopyConfiguration, ResourceKey = "CopyOriginalPageSize_Letter")]
        Letter = 3,

        [ModuleType(DisplayText = "Legal (8.5 X 14)", ModuleType = ModuleType.CopyConfiguration, ResourceKey = "CopyOriginalPageSize_Legal")]
        Legal = 4,

        [ModuleType(DisplayText = "Ledger (11 X 17)", ModuleType = ModuleType.CopyConfiguration, ResourceKey = "CopyOriginalPageSize_Ledger")]
        Ledger = 5,

        [ModuleType(DisplayText = "Mixed", ModuleType = ModuleType.CopyConfiguration, ResourceKey = "CopyOriginalPageSize_Mixed")]
        Mixed = 6,

        [ModuleType(DisplayText = "Mixed Letter Legal", ModuleType = ModuleType.CopyConfiguration, ResourceKey = "CopyOriginalPageSize_Mixed_Letter_Legal")]
        MixedLetterLegal = 7,

        [ModuleType(DisplayText = "Mixed A4/A3", ModuleType = ModuleType.CopyConfiguration, ResourceKey = "CopyOriginalPageSize_MixedA4A3")]
        MixedA4A3 = 8,

        [ModuleType(DisplayText = "Mixed Letter Ledger", ModuleType = ModuleType.CopyConfiguration, ResourceKey = "CopyOriginalPageSize_Mixed_Letter_Ledger")]
        MixedLetterLedger = 9,

        /// <summary>
        /// The R sizes list the same sheet with width and height swapped: A4 is 8.27 X 11.69 and
        /// A4R is 11.69 X 8.27. These last three reuse Scan_ resource keys instead of a
        /// CopyOriginalPageSize_ key.
        /// </summary>
        [ModuleType(DisplayText = "A4R (11.69 X 8.27)", ModuleType = ModuleType.CopyConfiguration, ResourceKey = "Scan_A4R")]
        A4R = 10,

        [ModuleType(DisplayText = "LetterR (11 X 8.5)", ModuleType = ModuleType.CopyConfiguration, ResourceKey = "Scan_LetterR")]
        LetterR = 11,

        [ModuleType(DisplayText = "ARCH-B (12 X 18)", ModuleType = ModuleType.CopyConfiguration, ResourceKey = "Scan_ARCHB")]
        ARCHB = 12
    }
}
