/*
 * Printer kinds serialized as "1" to "3"; the later members take implicit numbers, so reordering
 * them would change the XML.
 */
using System;
using System.Xml.Serialization;

namespace Abacus.Remote.Data
{
    [Serializable]
    public enum PrinterTypeEnum
    {
        [XmlEnum("1")]
        LocalPrinter = 1,
        [XmlEnum("2")]
        CloudPrinter,
        [XmlEnum("3")]
        LocalTempPrinter
    }
}
