/*
 * Identifies the kind of device integration used to track copies. Every member except None carries
 * two labels: a Description and a Device-module ModuleType attribute with the same text plus a
 * resource key. Values run from 0 to 13 with no gaps.
 */
using System;
using System.ComponentModel;

namespace DalvoZa.Common
{
    [Serializable]
    public enum CopyTrackingType
    {
        /// <summary>
        /// None has only a Description and no ModuleType attribute, so a lookup of that attribute
        /// on None finds nothing.
        /// </summary>
        [Description("None")]
        None = 0,

        [Description("OCE-PLC")]
        [ModuleType(DisplayText = "OCE-PLC", ModuleType = ModuleType.Device, ResourceKey = "EQ_OCEPLC")]
        OCEPLC = 1,

        [ModuleType(DisplayText = "KIP-IPS", ModuleType = ModuleType.Device, ResourceKey = "EQ_KIPIPS")]
        [Description("KIP-IPS")]
        KIPIPS = 2,

        [ModuleType(DisplayText = "ADAM", ModuleType = ModuleType.Device, ResourceKey = "EQ_ADAM")]
        [Description("ADAM")]
        ADAM = 3,

        [ModuleType(DisplayText = "SERIAL", ModuleType = ModuleType.Device, ResourceKey = "EQ_SERIAL")]
        [Description("SERIAL")]
        SERIAL = 4,

        [ModuleType(DisplayText = "CANON-MEAP", ModuleType = ModuleType.Device, ResourceKey = "EQ_CANONMEAP")]
        [Description("CANON-MEAP")]
        CANONMEAP = 5,

        [ModuleType(DisplayText = "RICOH-ESA", ModuleType = ModuleType.Device, ResourceKey = "EQ_RICOHESA")]
        [Description("RICOH-ESA")]
        RICOHESA=6,

        [ModuleType(DisplayText = "KONICA", ModuleType = ModuleType.Device, ResourceKey = "EQ_KONICA")]
        [Description("KONICA")]
        KONICA = 7,

        [ModuleType(DisplayText = "SHARP-OSA", ModuleType = ModuleType.Device, ResourceKey = "EQ_SHARPOSA")]
        [Description("SHARP-OSA")]
        SHARPOSA = 8,

        [ModuleType(DisplayText = "HP-OXP", ModuleType = ModuleType.Device, ResourceKey = "EQ_HPOXP")]
        [Description("HP-OXP")]
        HPOXP = 9,

        /// <summary>
        /// The resource key EQ_CANONIP does not repeat the full label as the other keys do, so look
        /// up its text by this exact key.
        /// </summary>
        [ModuleType(DisplayText = "CANON-IPF", ModuleType = ModuleType.Device, ResourceKey = "EQ_CANONIP")]
        [Description("CANON-IPF")]
        CANONIP = 10,

        [ModuleType(DisplayText = "XEROX-EIP", ModuleType = ModuleType.Device, ResourceKey = "EQ_XEROXEIP")]
        [Description("XEROX-EIP")]
        XEROXEIP = 11,

        [ModuleType(DisplayText = "HP-Wide", ModuleType = ModuleType.Device, ResourceKey = "EQ_HPWide")]
        [Description("HP-Wide")]
        HPWide = 12,

        /// <summary>
        /// Others ends the list, and the trailing comma after it adds no member.
        /// </summary>
        [ModuleType(DisplayText = "Others", ModuleType = ModuleType.Device, ResourceKey = "EQ_Others")]
        [Description("Others")]
        Others = 13,
    
        }
}
