using System;
namespace DalvoZa.Common
{
    /// <summary>
    /// supported languages PCL5/PCL6, PS, FieryPS
    /// </summary>
    [Serializable()]
    public enum LanguageCapabilities
    {
        /// <summary>
        /// Powers of two, so capabilities can be combined, though the type has no Flags attribute.
        /// </summary>
        PCL5 = 0x0001,
        PCL6 = 0x0002,
        PostScript = 0x0004,
        FieryPS = 0x0008
    }

}
