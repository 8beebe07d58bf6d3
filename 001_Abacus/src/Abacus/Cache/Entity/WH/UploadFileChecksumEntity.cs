using System;
using System.Xml.Serialization;

namespace Abacus.Cache.Entity.WH
{
    /// <summary>
    /// Upload file checksum
    /// </summary>
    [Serializable]
    [XmlType("uploadfilechecksum")]
    public class UploadFileChecksumEntity
    {
        /// <summary>
        /// Number of file parts
        /// </summary>
        [XmlElement("filepartcount")]
        public int FilePartCount { get; set; }

        /// <summary>
        /// Original file size
        /// </summary>
        [XmlElement("originalfilesize")]
        public int OriginalFileSize { get; set; }

        /// <summary>
        /// JobStore ID
        /// </summary>
        [XmlElement("jobstoreid")]
        public Guid JobStoreID { get; set; }

        /// <summary>
        /// Spool file name
        /// </summary>
        [XmlElement("spoolfilename")]
        public string SpoolFileName { get; set; }
    }
}
