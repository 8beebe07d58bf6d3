/*
 * Popup config update modes serialized as "1" to "3". DefaultPlugin gets 2 implicitly, following
 * Auto.
 */
using System;
using System.Xml.Serialization;
namespace DalvoZa.Common {
    [Serializable()]
    public enum PopupConfigUpdateMode {
        [XmlEnum(Name = "1")]
        Auto = 1,
        [XmlEnum(Name = "2")]
        DefaultPlugin,
        [XmlEnum(Name = "3")]
        Both = 3
    }
}
