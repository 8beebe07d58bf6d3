/*
 * Kinds of downloadable item; each XmlEnum makes the member serialize as its number, from 1 to 3.
 */
using System;
using System.Xml.Serialization;

namespace Abacus.Remote.Data
{
    [Serializable]
    public enum DownloadType
    {
        [XmlEnum("1")]
        Driver = 1,

        [XmlEnum("2")]
        Profile,

        [XmlEnum("3")]
        DeviceCertificate,
    }
}
