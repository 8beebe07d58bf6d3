/*
 * The importsettings root that BackgroundProcessSessionEntity stores for Import sessions, with the
 * counts as child elements and the options nested inside.
 */
using System;
using System.Xml.Serialization;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.AB
{
    [Serializable]
    [XmlRoot("importsettings")]
    public class EquipmentImportSettingsEntity
    {
        [XmlElement("importsource")]
        public EquipmentImportSource ImportSource { get; set; }

        [XmlElement("activeequipmentcount")]
        public int ActiveEquipmentCount { get; set; }

        [XmlElement("licenseequipmentcount")]
        public int LicenseEquipmentCount { get; set; }

        /// <summary>
        /// Nested as an importoptions element; XmlSerializer leaves it out when this is null.
        /// </summary>
        [XmlElement("importoptions", Type = typeof(EquipmentImportOptionsEntity))]
        public EquipmentImportOptionsEntity ImportOptions { get; set; } 
    }
       
}
