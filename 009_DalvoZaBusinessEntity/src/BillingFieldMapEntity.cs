/*
 * Maps predefined billing types to billing fields for XmlSerializer. A billingfieldmap holds
 * repeated mapitem elements with no wrapper element, and each item carries a predeftype byte and a
 * fieldid Guid as attributes.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity
{
    [Serializable]
    [XmlType("billingfieldmap")]
    public class BillingFieldMapEntity
    {
        [XmlElement("mapitem")]
        public List<BillingFieldMapItemEntity> MapItem
        {
            get;
            set;
        }

        public BillingFieldMapEntity()
        {
        }
    }

    [XmlRoot("mapitem")]
    public class BillingFieldMapItemEntity
    {
        [XmlAttribute("predeftype")]
        public byte PredefinedType
        {
            get;
            set;
        }

        [XmlAttribute("fieldid")]
        public Guid FieldID
        {
            get;
            set;
        }

        public BillingFieldMapItemEntity()
        {
        }
    }
}
