/*
 * Selects a driver's processor architecture, written to XML as numbers; Both is 3, equal to X64 |
 * X86.
 */
using System.Xml.Serialization;

namespace DalvoZa.Common
{
    public enum DriverArchitecture
    {
        [XmlEnum("0")]None=0,
        [XmlEnum("1")]X64 = 1,
        [XmlEnum("2")]X86 = 2,
        [XmlEnum("3")]Both=3,
        ARCHITECTURE_X64 = X64,
        ARCHITECTURE_X86 = X86

    }
}
