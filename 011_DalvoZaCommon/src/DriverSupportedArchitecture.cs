/*
 * Records which bitness a driver supports; here Both is 1, while DriverArchitecture gives Both the
 * value 3.
 */
using System;
using System.Xml.Serialization;

namespace DalvoZa.Common
{
    [Serializable]
    public enum DriverSupportedArchitecture
    {
        [XmlEnum("0")]None=0,
        [XmlEnum("1")]Both = 1,
        [XmlEnum("2")]Bit64Only = 2,
        [XmlEnum("3")]Bit32Only = 3
    }
}
