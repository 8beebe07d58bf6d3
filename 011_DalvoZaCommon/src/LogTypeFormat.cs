/*
 * Log format kinds, each serialized by XmlSerializer as its own numeric string, from "0" for None
 * to "4".
 */
using System;
using System.Xml.Serialization;
namespace DalvoZa.Common
{
    [Serializable()]
    public enum LogTypeFormat
    {
        [XmlEnum(Name = "0")]
        None = 0,
        [XmlEnum(Name = "1")]
        ServerLog = 1,
        [XmlEnum(Name = "2")]
        IISLog = 2,
        [XmlEnum(Name = "3")]
        EventLog = 3,
        [XmlEnum(Name = "4")]
        PopupLog = 4
    }
}
