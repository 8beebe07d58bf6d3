/*
 * Network import by IPRange or IPScan, serialized as "0", "1" or "2".
 */
using System;
using System.Xml.Serialization;
namespace DalvoZa.Common
{
    [Serializable()]
    public enum NetworkImportType
    {
        [XmlEnum(Name = "0")]
        None = 0,
        [XmlEnum(Name = "1")]
        IPRange = 1,
        [XmlEnum(Name = "2")]
        IPScan = 2
    }
}
