/*
 * Marks whether a driver install repairs, written to XML as "0" or "1".
 */
using System;
using System.Xml.Serialization;

namespace DalvoZa.Common
{
    [Serializable]
    public enum DriverInstallAction
    {
        [XmlEnum("0")]None=0,
        [XmlEnum("1")]Repair = 1
    }
}
