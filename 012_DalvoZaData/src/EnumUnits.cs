/*
 * Measurement units whose short labels sit in Description attributes; None and Inches both carry
 * "in", and Pages and Impressions have no label.
 */
using System.ComponentModel;
namespace DalvoZa.Data
{
    public enum EnumUnits
    {
        [Description("in")]
        None = 0,

        [Description("in")]
        Inches = 1,

        [Description("mm")]
        MM = 2,

        [Description("ltr")]
        Liters = 3,

        [Description("ml")]
        MilliLeters = 4,

        [Description("sheet")]
        Sheet = 5,

        [Description("sqft")]
        Sqft = 6,

        [Description("mm10")]
        MMBy10 = 7,

        EnumUnits_Pages = 8,

        EnumUnits_Impressions = 9
    }
}
