/*
 * XML shape for a billing field: its names, ordinal, selection, sort and display options, a parent
 * link and the list of values it can take. A lookup returns one value by its integer id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalvoZa.Common;
using System.Xml.Serialization;

namespace Abacus.Cache.Entity
{
    [Serializable]
    [XmlType("field")]
    public class Field
    {
        [XmlAttribute("name")]
        public string Name { get; set; }
        [XmlAttribute("pluranname")]
        public string Pluranname { get; set; }
        [XmlAttribute("isrequired")]
        public bool IsRequired { get; set; }
        [XmlAttribute("fieldid")]
        public Guid FieldId { get; set; }
        [XmlAttribute("predefinedtype")]
        public int PredefinedType { get; set; }
        [XmlAttribute("parentid")]
        public Guid ParentID { get; set; }
        [XmlAttribute("description")]
        public string Description { get; set; }
        [XmlAttribute("selectiontype")]
        public BillingFieldSelectionType SelectionType { get; set; }
        [XmlAttribute("sortoption")]
        public BillingFieldSortType SortyBy { get; set; }
        [XmlAttribute("ordinal")]
        public int Ordinal { get; set; }
        [XmlAttribute("ismaster")]
        public bool IsMasterField { get; set; }
        [XmlAttribute("displayoption")]
        public DisplayOption DisplayOption { get; set; }

        /// <summary>
        /// A field is a root field exactly when ParentID is Guid.Empty; any other parent id makes
        /// it a child.
        /// </summary>
        [XmlIgnore]
        public bool IsRootField
        {
            get
            {
                if (ParentID != Guid.Empty)
                    return false;
                return true;
            }
        }

        [XmlArray(ElementName = "values")]
        public List<FieldValue> Values { get; set; }

        /// <summary>
        /// Returns the first value whose IntFieldValueID equals id. It returns null when Values is
        /// null, when id is 0 or when nothing matches, so a value stored with id 0 is never
        /// returned.
        /// </summary>
        public FieldValue GetValue(int id)
        {
            if (Values != null)
            {
                if (Values != null && id != 0)
                {
                    // Where is lazy, so the filter runs again on each later FirstOrDefault call
                    // over the same list.
                    var values = Values.Where(v => v.IntFieldValueID == id);
                    if (!values.IsEmptyCollection() && values.FirstOrDefault() != null)
                        return values.FirstOrDefault();
                }
            }
            return null;
        }
    }
}
