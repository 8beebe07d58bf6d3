/*
 * A media record that XmlSerializer reads and writes under the root element "mediaentity". The
 * parameterless constructor creates empty device and equipment lists. The seven-argument
 * constructor chains to it, so both lists exist after either constructor runs.
 */
using System;
using System.Collections.Generic;
using DalvoZa.Common;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.DM
{
    [Serializable]
    [XmlRoot("mediaentity")]
    public class MediaEntity : BaseEntity
    {
        public MediaEntity()
        {
            DevicesList = new List<DevicesEntity>();
            EquipmentList = new List<EquipmentEntity>();
        }

        public MediaEntity(Guid mediaID, string name, byte mediaType, byte pricingModel, byte status, DateTime createDateUtc, DateTime lastModifiedUtc) : this()
        {
            MediaID = mediaID;
            Name = name;
            MediaType = mediaType;
            PricingModel = pricingModel;
            Status = status;
            CreateDateUtc = createDateUtc;
            LastModifiedUtc = lastModifiedUtc;
        }

        // Primary key
        [XmlElement("mediaid")]
        public Guid MediaID { get; set; }

        [Trim]
        [XmlElement("name")]
        public string Name { get; set; }

        [XmlElement("mediatype")]
        public byte MediaType { get; set; }

        [XmlElement("pricingmodel")]
        public byte PricingModel { get; set; }

        [XmlElement("status")]
        public byte Status { get; set; }

        /// <summary>
        /// Both timestamps are excluded from XML, so an instance deserialized from XML has them
        /// null.
        /// </summary>
        [XmlIgnore]
        public DateTime? CreateDateUtc { get; set; }

        [XmlIgnore]
        public DateTime? LastModifiedUtc { get; set; }

        /// <summary>
        /// Because XmlElement is applied to a list, each device is written as a repeated
        /// "deviceslist" element with no wrapping element.
        /// </summary>
        [XmlElement("deviceslist")]
        public List<DevicesEntity> DevicesList { get; set; }

        /// <summary>
        /// This has no XML attribute, so XmlSerializer writes it under its property name.
        /// </summary>
        public List<EquipmentEntity> EquipmentList { get; set; }

        /// <summary>
        /// UI selection state that is kept out of XML.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsSelected { get; set; }

    }
}
