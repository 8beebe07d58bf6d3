/*
 * Maps an uploadfilechecksum XML element holding a log file's name, its original size and a file
 * part count.
 */
using System;
using DalvoZa.Common;
using System.ComponentModel.DataAnnotations;
using System.Resources;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.AB
{
    [Serializable]
    [XmlType("uploadfilechecksum")]
    public class UploadLogFileCheckSumEntity
    {
        [XmlElement("filepartcount")]
        public int FilePartCount { get; set; }

        /// <summary>
        /// OriginalFileSize is an int, so a size above int.MaxValue (2147483647) cannot be held.
        /// </summary>
        [XmlElement("originalfilesize")]
        public int OriginalFileSize { get; set; }

        [XmlElement("logfilename")]
        public string LogFileName { get; set; }
    }

}
