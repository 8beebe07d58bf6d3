/*
 * XML shapes for an equipment entry, with its default and mapped media, and a device entry, with
 * its optional equipment link. Each optional Guid is held in a nullable property marked XmlIgnore
 * and reaches XmlSerializer through a string attribute that converts in both directions.
 */
using System;
using System.Collections.Generic;
using DalvoZa.Common;
using System.Xml.Serialization;

namespace Abacus.Cache.Entity
{
    [Serializable]
    [XmlType("equipment")]
    public class Equipment
    {
        [XmlAttribute("equipmentid")]
        public Guid EquipmentID { get; set; }

        [XmlAttribute("defaultMedia")]
        public string DefaultMediaIdStr
        {
            // A missing id is written as an empty attribute value instead of being left out.
            get { return this.DefaultMediaId.HasValue ? this.DefaultMediaId.AsString("") : ""; }
            set
            {
                // Null, empty or whitespace text maps back to null; any other text goes to
                // Guid.Parse, which throws on malformed input and so makes the read fail.
                if (string.IsNullOrWhiteSpace(value))
                    this.DefaultMediaId = null;
                else
                    this.DefaultMediaId = Guid.Parse(value);
            }
        }

        [XmlIgnore]
        public Guid? DefaultMediaId { get; set; }

        /// <summary>
        /// XmlElement on a list writes one medialist element per id, with no wrapper element around
        /// them.
        /// </summary>
        [XmlElement("medialist")]
        public List<Guid> MappedMediaIDs { get; set; }
    }

    [Serializable]
    [XmlType("device")]
    public class Device
    {
        [XmlAttribute("id")]
        public Guid ID { get; set; }

        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlIgnore]
        public Guid? EquipmentID { get; set; }

        [XmlAttribute("equipmentid")]
        public string EquipmentIDStr
        {
            get { return this.EquipmentID.HasValue ? this.EquipmentID.AsString("") : ""; }
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                    this.EquipmentID = null;
                else
                    this.EquipmentID = Guid.Parse(value);
            }
        }

        [XmlAttribute("type")]
        public DeviceServiceType DeviceType { get; set; }
    }
}
