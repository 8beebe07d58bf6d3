/*
 * Describes one billing field entry, serialized as a billinglist element. The field id, value,
 * predefine type and master flag travel as attributes, and the value type travels as an element.
 * The two display-name properties are XML-ignored and exist only in memory.
 */
#region Using Directives
using System;
using DalvoZa.Common;
using System.Xml.Serialization;
#endregion Using Directives

namespace DalvoZa.Business.Entity.TR
{
    /// <summary>
    /// Represents a billing item
    /// </summary>
    /// <CreateDate>03/Feb/2012</CreateDate>
    /// <ModifyDate>03/Feb/2012</ModifyDate>
    /// <version>11001</version>
    [Serializable]
    [XmlType(TypeName = "billinglist")]
    public class BillingItems : BaseEntity
    {
        public BillingItems()
        {
            // ValueType starts as Default, so an item built in code, or read from XML that has no
            // itemvaluetype element, reports Default.
            this.ValueType = Common.BillingItemValueType.Default;
        }

        [TrimAttribute]
        [XmlAttribute("fieldid")]
        public string FieldId { get; set; }

        [TrimAttribute]
        [XmlIgnore]
        public string FieldDisplayName { get; set; }

        [TrimAttribute]
        [XmlAttribute("value")]
        public string Value { get; set; }

        [TrimAttribute]
        [XmlIgnore]
        public string BillingFieldDisplayName { get; set; }

        /// <summary>
        /// Whether added by POPUP or not
        /// </summary>
        [XmlElement("itemvaluetype")]
        public BillingItemValueType ValueType { get; set; }
        
        [XmlAttribute("predefinetype")]
        public Int32 PredefineType { get; set; }

        [XmlAttribute("ismaster")]
        public bool IsMaster { get; set; }
    }
}
