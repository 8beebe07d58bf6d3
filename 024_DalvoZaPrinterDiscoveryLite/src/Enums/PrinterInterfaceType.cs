/*
 * Lists the printer connection kinds a discovered printer can report; the XmlEnum attributes make
 * XML serialization write each as its digit string, e.g. Wsd as "4".
 */
using System;
using System.Xml.Serialization;

namespace DalvoZa.PrinterDiscoveryLite.Enums
{
    /// <summary>
    /// Reprsents printer interface type.
    /// </summary>
    [Serializable]
    public enum PrinterInterfaceType
    {
        [XmlEnum("0")]
        Unknown,

        [XmlEnum("1")]
        Lpt,

        [XmlEnum("2")]
        Usb,

        [XmlEnum("3")]
        Snmp,

        [XmlEnum("4")]
        Wsd,

        [XmlEnum("5")]
        Ipp,

        [XmlEnum("6")]
        Wifi,

        [XmlEnum("7")]
        Bluetooth
    }
}
