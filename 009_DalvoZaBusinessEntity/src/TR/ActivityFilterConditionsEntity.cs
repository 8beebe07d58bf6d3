/*
 * Describes one condition of an activity filter. Its type, value selection mode and exclude flag
 * are serialized, and its values are nested under "conditionvalues", with one "conditionvalue"
 * element for each ActivityFilterConditionValuesEntity. The IDs that link it to its filter and
 * store its state are kept out of the XML.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using DalvoZa.Common;

namespace DalvoZa.Business.Entity.TR
{
    [Serializable]
    [XmlRoot(ElementName = "condition")]
    public class ActivityFilterConditionsEntity : BaseEntity
    {
        public ActivityFilterConditionsEntity()
        {
        }

        /// <summary>
        /// FilterConditionValues is not set here and stays null until it is assigned or filled by
        /// deserialization.
        /// </summary>
        public ActivityFilterConditionsEntity(Guid filterConditionID, Guid filterID, FilterConditionType filterConditionType,
            bool excludeValues, ValueSelectionType valueSelectionType)
            : this()
        {
            FilterConditionID = filterConditionID;
            FilterID = filterID;
            FilterConditionType = filterConditionType;
            ExcludeValues = excludeValues;
            ValueSelectionType = valueSelectionType;
        }

        [XmlIgnore]
        public Guid FilterConditionID { get; set; }

        [XmlIgnore]
        public Guid? FilterID { get; set; }

        [XmlElement("conditiontype")]
        public FilterConditionType FilterConditionType { get; set; }

        /// <summary>
        /// Becomes the "exclude" attribute and is written as the XML boolean text true or false.
        /// </summary>
        [XmlAttribute("exclude")]
        public bool ExcludeValues { get; set; }

        [XmlElement("valueselectiontype")]
        public ValueSelectionType ValueSelectionType { get; set; }

        [XmlArray("conditionvalues")]
        [XmlArrayItem("conditionvalue")]
        public List<ActivityFilterConditionValuesEntity> FilterConditionValues { get; set; }

        [XmlIgnore]
        public ItemStatusOptions ItemStatus { get; set; }

        [XmlIgnore]
        public byte Status { get; set; }
    }
}
