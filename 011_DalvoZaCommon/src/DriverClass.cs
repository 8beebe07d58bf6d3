/*
 * Tags a driver as V3 or V4, written to XML as "1" or "2".
 */
using System.Xml.Serialization;

namespace DalvoZa.Common
{
    public enum DriverClass
    {
        [XmlEnum("0")]None=0,
        [XmlEnum("1")]V3 = 1,
        [XmlEnum("2")]V4 = 2
    }
}
