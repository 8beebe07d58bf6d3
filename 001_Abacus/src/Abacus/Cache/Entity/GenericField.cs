/*
 * XML shapes for a generic field and its selectable values; the field's members also carry
 * MessagePack member keys. A value builds its display label through ToDisplay, and the field finds
 * a value by Guid with a linear scan of its list.
 */
using System;
using System.Collections.Generic;
using DalvoZa.Common;
using System.Xml.Serialization;
using MsgPack.Serialization;


namespace Abacus.Cache.Entity
{
    [Serializable]
    [XmlType("gvalue")]
    public class GenericFieldValue
    {
        [XmlAttribute("id")]
        public Guid ID { get; set; }

        [XmlAttribute("number")]
        public string Number { get; set; }

        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("isdefault")]
        public bool IsDefault { get; set; }

        [XmlAttribute("flags")]
        public int Flags { get; set; }

        /// <summary>
        /// Left out of XML, so a selection made at run time is not stored with the cache.
        /// </summary>
        [XmlIgnore]
        public bool IsSelected { get; set; }

        [XmlIgnore]
        public string ToDisplay
        {
            get
            {
                // Number "12" and Name "Tax" give "12(Tax)". With no Number, the Name alone is
                // returned. With no Name, Number is returned as is, which may be null or empty.
                if (!string.IsNullOrEmpty(this.Number) && !string.IsNullOrEmpty(this.Name))
                    return string.Format("{0}({1})", this.Number, this.Name);
                else if (!string.IsNullOrEmpty(this.Name))
                    return this.Name;
                return this.Number;
            }
        }
    }

    [Serializable]
    [XmlType("gfield")]
    public class GenericField
    {
        /// <summary>
        /// Keys run 1, 2 and then 4 to 9; no member here uses key 3.
        /// </summary>
        [XmlAttribute("pluranname")]
        [MessagePackMember(1)]
        public string Pluranname { get; set; }

        [XmlArray(ElementName = "values")]
        [MessagePackMember(2)]
        public List<GenericFieldValue> Values { get; set; }

        [XmlAttribute("isenabled")]
        [MessagePackMember(4)]
        public bool IsEnabled { get; set; }

        [XmlAttribute("isrequired")]
        [MessagePackMember(5)]
        public bool IsRequired { get; set; }

        [XmlAttribute("name")]
        [MessagePackMember(6)]
        public string Name { get; set; }

        [XmlAttribute("flags")]
        [MessagePackMember(7)]
        public int Flags { get; set; }

        [XmlAttribute("filedtype")]
        [MessagePackMember(8)]
        public DalvoZa.Common.FieldType FiledType { get; set; }

        [XmlAttribute("selectiontype")]
        [MessagePackMember(9)]
        public BillingFieldSelectionType SelectionType { get; set; }

        /// <summary>
        /// Returns the first value whose ID matches, or null when Values is null or no value
        /// matches; Guid.Empty is compared like any other id.
        /// </summary>
        public GenericFieldValue GetValue(Guid id)
        {
            if (Values != null)
            {
                foreach (var v in Values)
                {
                    if (v.ID == id)
                        return v;
                }
            }
            return null;
        }
    }

}
