/*
 * License kinds whose values 0, 11, 22 and 44 are also their XmlSerializer names, so the
 * serialized text is the number.
 */
using System;
using System.Xml.Serialization;
namespace DalvoZa.Common {
    [Serializable()]
    public enum LicenseType {
        [XmlEnum(Name = "0")]
        None = 0,
        [XmlEnum(Name = "11")]
        Trial = 11,
        [XmlEnum(Name = "22")]
        Full = 22,
        [XmlEnum(Name = "44")]
        Free = 44
    }
}
