/*
 * Describes one field-and-value pair inside a billing element, written as XML attributes.
 * FieldDisplayName and BillingFieldDisplayName are XmlIgnore and exist only in memory.
 */
using System;
using AbacusSync.Common;
using System.Xml.Serialization;

namespace AbacusSync.Entities
{
    [Serializable]
    [XmlType("billinglist")]
    public class BillingItems
    {
        /// <summary>
        /// Predefined is set first, so an element read without an itemvaluetype attribute keeps
        /// that value.
        /// </summary>
        public BillingItems()
        {
            ValueType = BillingItemValueType.Predefined;
        }

        [XmlAttribute("fieldid")]
        public string FieldId { get; set; }

        [XmlIgnore]
        public string FieldDisplayName { get; set; }

        [XmlAttribute("value")]
        public string Value { get; set; }

        [XmlIgnore]
        public string BillingFieldDisplayName { get; set; }

        [XmlAttribute("itemvaluetype")]
        public BillingItemValueType ValueType { get; set; }

        [XmlAttribute("predefinetype")]
        public int PredefineType { get; set; }

        [XmlAttribute("ismaster")]
        public bool IsMaster { get; set; }
    }
}
