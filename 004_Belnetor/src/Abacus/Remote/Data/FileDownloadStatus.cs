/*
 * Outcome of a file download, serialized as "1" to "3"; the default value 0 matches no member.
 */
using System;
using System.Xml.Serialization;

namespace Abacus.Remote.Data
{
    [Serializable]
    public enum FileDownloadStatus
    {
        [XmlEnum("1")]
        Success = 1,
        
        [XmlEnum("2")]
        Failed,
        
        [XmlEnum("3")]
        NotPresent,
    }
}
