/*
 * Printer port kinds, each written to XML as its number, from "1" for LocalPort through "5" for
 * NullPort, following declaration order.
 */
using System;
using System.Xml.Serialization;

namespace  Abacus.Remote.Data
{
    [Serializable]
    public enum PrinterPortTypeEnum
    {
        [XmlEnum("1")]
        LocalPort = 1,
        [XmlEnum("2")]
        TCPPort,
        [XmlEnum("3")]
        WSDPort,
        [XmlEnum("4")]
        IPPPort,
        [XmlEnum("5")]
        NullPort,
    }
}
