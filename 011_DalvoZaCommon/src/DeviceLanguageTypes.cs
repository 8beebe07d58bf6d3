using System;

namespace DalvoZa.Common
{
    /// <summary>
    /// EF_UNKNOWN at -1 stays apart from EF_AUTO at zero, the default value of the type.
    /// </summary>
    [Serializable]
    public enum DeviceLanguageTypes
    {
        EF_UNKNOWN = -1,

        // auto-detect format. 
        EF_AUTO = 0,

        // ASCII text 
        EF_ASCII = 1,

        // undisciplined HPGL 
        EF_HPGL = 3,

        // HPGL/2 (HP-RTL) 
        EF_HPGL2 = 4,

        // CAL simple CAD/CAM format 
        EF_CAL = 5,

        // PostScript with enamcing info (Adobe TM PS option for encapsulation) 
        EF_EPS = 6,

        // PCL5 format - unidisiplined printer control language 
        // Personal Computer (PC) Language Number 5 
        EF_PCL = 7,

        // DWG is binary image format - this is not the 
        // same as TIFF which is a raster image format. 
        EF_DWG = 8,

        // CALCOMP Format NOT SUPPORTED. 
        EF_CALCOMP = 9,

        /// <summary>
        /// The numbering has gaps at 2, 10, 13 and 14, so values must not be treated as a
        /// contiguous range or used as array indexes.
        /// </summary>
        EF_FIERYPS = 11,

        // Tagged Image Format - binary 
        EF_TIFF = 12,

        /// <summary>
        /// Members with no comment of their own, from here on, have no further meaning given in
        /// this file.
        /// </summary>
        EF_DGN = 15,

        //Portable Document Format 
        //(converts to PostScript) 
        EF_PDF = 16,

        // HP-RTL (raster transfer language) 
        EF_HPRTL = 17,

        // specific Windows option of PCR 
        // other value in this list are 
        // generic settings for job tickets. 
        EF_EMFSPOOL = 18,

        // PCL6 W/ Structured Parsing 
        // default Language 
        EF_PCLXL = 19,

        // PCl5c 
        EF_PCL3GUI = 20,

        // Tagged Image Format embedded W/ Structured Parsing 
        // Non-standard variation of PCL6 (PCL-XL) File. 
        EF_EMBEDTIFF = 21,

        // CANON (Garo, URF) 
        EF_CANON_GARO = 22,
        EF_CANON_GARO_URF = 23,

        /// <summary>
        /// Values from 22 up follow on without gaps; a new format should take a number not used
        /// anywhere in the list.
        /// </summary>
        EF_DPR = 24,

        EF_EJL = 25,
        EF_KIPGL = 26,
        EF_RPCS = 27,
        EF_XPS = 28,
        EF_EPSON = 29,

        EF_CANON_SGRASTER = 30,

        EF_SAMSUNG_QPDL = 31
    }
}
