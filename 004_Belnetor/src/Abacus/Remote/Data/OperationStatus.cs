/*
 * Lifecycle states of an operation, serialized as "0" to "5"; because the enum starts at 0, an
 * unset value reads as Pending.
 */
using System;
using System.Xml.Serialization;

namespace Abacus.Remote.Data
{
    [Serializable]
    public enum OperationStatus
    {
        [XmlEnum("0")]
        Pending = 0,

        [XmlEnum("1")]
        InProgress,

        [XmlEnum("2")]
        Completed ,

        [XmlEnum("3")]
        Cancelled ,

        [XmlEnum("4")]
        Error ,

        [XmlEnum("5")]
        Canceling
    }
}
