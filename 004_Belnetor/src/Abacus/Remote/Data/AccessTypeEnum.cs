/*
 * Access levels, written to XML as their numbers "1" and "2" rather than their names.
 */
using System;
using System.Xml.Serialization;

namespace Abacus.Remote.Data
{
    [Serializable]
    public enum AccessTypeEnum
    {
        [XmlEnum("1")]
        Full = 1,
        [XmlEnum("2")]
        Restricted,
    }
}
