/*
 * Log module selector, serialized by XmlSerializer as "0" or "1".
 */
using System;
using System.Xml.Serialization;
namespace DalvoZa.Common
{
    [Serializable()]
    public enum LogModule
    {
        [XmlEnum(Name = "0")]
        None = 0,
        [XmlEnum(Name = "1")]
        All = 1
    }
}
