/*
 * Kinds of importable object, serialized to XML as "1" or "2".
 */
using System;
using System.Xml.Serialization;

namespace Abacus.Remote.Data
{
    [Serializable]
    public enum ImportObjectType
    {
        [XmlEnum("1")]
        Printer = 1,

        [XmlEnum("2")]
        Driver,

    }
}
