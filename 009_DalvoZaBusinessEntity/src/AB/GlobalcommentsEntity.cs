/*
 * Holds a reusable comment with an ID, a default flag, a status and UTC timestamps, mapped to XML
 * under the root element globalcommentsentity.
 */
using System;
using DalvoZa.Common;
using System.ComponentModel.DataAnnotations;
using System.Resources;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.AB
{
    [Serializable]
    [XmlRoot("globalcommentsentity")]
    public class GlobalCommentsEntity : BaseEntity
    {
        [XmlElement("id")]
        public Guid ID { get; set; }

        [XmlElement("comment"), Trim()]
        public string Comment { get; set; }

        /// <summary>
        /// Both timestamps are XmlIgnore, so XmlSerializer neither writes nor reads them and they
        /// come back null after an XML round trip.
        /// </summary>
        [XmlIgnore]
        public DateTime? CreateDateUtc { get; set; }

        [XmlIgnore]
        public DateTime? LastModifiedUtc { get; set; }

        [XmlElement("isdefault")]
        public bool IsDefault { get; set; }

        /// <summary>
        /// No XmlElement name is given, so XmlSerializer uses the property name Status as the
        /// element name.
        /// </summary>
        public byte Status { get; set; }

        public GlobalCommentsEntity()
        { }

        /// <summary>
        /// Takes non-nullable dates, so instances built here always have both timestamps; Status
        /// stays 0.
        /// </summary>
        public GlobalCommentsEntity(Guid iD, string comment, DateTime createdateutc, DateTime lastmodifiedutc, bool isdefault):this()
        {
            ID = iD;
            Comment = comment;
            CreateDateUtc = createdateutc;
            LastModifiedUtc = lastmodifiedutc;
            IsDefault = isdefault;
        }
    }
}
