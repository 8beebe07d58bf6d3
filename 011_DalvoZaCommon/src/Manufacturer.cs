/*
 * Device manufacturer codes, each tagged with a System.ComponentModel Description whose text can
 * be read by reflection as a display name. Most descriptions repeat the member name, though
 * Konica's reads "Konica Minolta".
 */
using System;
using System.ComponentModel;
namespace DalvoZa.Common
{
    [Serializable()]
    public enum Manufacturer
    {
        [Description("Unknown")]
        Unknown = 0,//Unknown

        [Description("Xerox")]
        Xerox = 1,//Xerox

        [Description("Canon")]
        Canon = 2,//Canon

        [Description("XeroxFuji")]
        XeroxFuji = 3, //Xerox Fuji

        [Description("HP")]
        HP = 4,//HP

        [Description("Oce")]
        Oce = 5,//Oce

        [Description("Ricoh")]
        Ricoh = 6,//Ricoh

        [Description("Konica Minolta")]
        Konica = 7,//konica

        [Description("Sharp")]
        Sharp = 8,//sharp

        /// <summary>
        /// CanonIPF and HPWide are codes of their own, separate from Canon (2) and HP (4), so a
        /// test against Canon alone does not match CanonIPF.
        /// </summary>
        [Description("CanonIPF")]
        CanonIPF = 9,//Canon IPF

        [Description("HPWide")]
        HPWide = 10,//HPWide

        [Description("Toshiba")]
        Toshiba = 11,//Toshiba

        [Description("KIP")]
        KIP = 12,//KIP

        [Description("Brother")]
        Brother = 13,

        [Description("Kyocera")]
        Kyocera = 14,

        [Description("Epson")]
        Epson = 15,

        [Description("Dell")]
        Dell = 16,

        [Description("Lexmark")]
        Lexmark = 17,

        [Description("Samsung")]
        Samsung = 18,        

        /// <summary>
        /// Values jump from Samsung (18) to Colortrac (21). The numbers 19 and 20 name no member,
        /// so a stored number in that gap converts to an undefined value.
        /// </summary>
        [Description("Colortrac")]
        Colortrac = 21,

        [Description("Graphtec")]
        Graphtec = 22,
        
        [Description("Lanier")]
        Lanier = 23,

        [Description("MBM")]
        MBM = 24,

        [Description("Muratec")]
        Muratec = 25,

        [Description("OKIData")]
        OKIData = 26,

        [Description("Panasonic")]
        Panasonic = 27,

        [Description("Print")]
        Print = 28,

        [Description("Savin")]
        Savin = 29,

        [Description("Seiko")]
        Seiko = 30,

        [Description("Stratasys")]
        Stratasys = 31
    }

}
