/*
 * Driver kinds, written to XML as "1" or "2" rather than as member names.
 */
using System;
using System.Xml.Serialization;

namespace Abacus.Remote.Data
{
    [Serializable]
    public enum DriverTypeEnum
    {
        [XmlEnum("1")]
        WinPrintDriver = 1,
        [XmlEnum("2")]
        UniversalPrintDriver,
    }
}
