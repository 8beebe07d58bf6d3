/*
 * Holds a single value inside a filter condition. Only Value goes into the XML, as the "value"
 * attribute of a "conditionvalue" element. Both IDs and Status are kept out of the XML and are set
 * only by code, for example through the full constructor.
 */
using System;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.TR
{
    [Serializable]
    [XmlRoot(ElementName = "conditionvalue")]
    public class ActivityFilterConditionValuesEntity : BaseEntity
    {
        public ActivityFilterConditionValuesEntity()
        {
        }

        /// <summary>
        /// Status is not a parameter, so it stays 0.
        /// </summary>
        public ActivityFilterConditionValuesEntity(Guid filterConditionValueID, Guid filterConditionID, string value)
            : this()
        {
            FilterConditionValueID = filterConditionValueID;
            FilterConditionID = filterConditionID;
            Value = value;
        }

        [XmlIgnore]
        public Guid FilterConditionValueID { get; set; }

        [XmlIgnore]
        public Guid FilterConditionID { get; set; }

        [XmlAttribute("value")]
        public string Value { get; set; }

        [XmlIgnore]
        public byte Status { get; set; }
    }
}
