/*
 * Settings root for EquipmentMeterRead sessions, carrying only one equipment Guid as an attribute.
 */
using System;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.AB
{
    [XmlRoot("meterreadsettings")]
    [Serializable()]
    public class EquipmentMeterReadSettingsEntity
    {
        [XmlAttribute("equipmentID")]
        public Guid EquipmentID { get; set; }

    }
}
