namespace DalvoZa.Common
{
    using System;
    using System.Xml.Serialization;

    /// <remarks/>
    [Serializable]
    public enum FormatType
    {
        /// <remarks/>
        None,
        /// <remarks/>
        [ModuleTypeAttribute(DisplayText = "Small Format", ResourceKey = "EQ_SmallFormatText")]
        SmallFormat = 1,
        /// <remarks/>
        [ModuleTypeAttribute(DisplayText = "Large Format", ResourceKey = "EQ_LargeFormatText")]
        LargeFormat = 2,
        /// <remarks/>
        [ModuleTypeAttribute(DisplayText = "Coverage", ResourceKey = "EQ_CoverageText")]
        Coverage = 3
    }
}
