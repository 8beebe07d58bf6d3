using System;
using System.Xml.Serialization;

namespace Abacus.Cache.Entity
{
    [Serializable()]
    [XmlType(AnonymousType = true)]
    [XmlRoot("field")]
    public class CopyTrackFieldsCacheEntity
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CopyTrackFieldsCacheEntity"/> class.
        /// </summary>
        public CopyTrackFieldsCacheEntity()
        {
            // All string attributes start empty rather than null so that XmlSerializer writes
            // them; a null attribute would be left out.
            this.Name = string.Empty;
            this.DisplayText = string.Empty;
            this.FieldId = string.Empty;
            this.PredefType = string.Empty;
            this.ParentFieldId = string.Empty;
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [XmlAttribute("name")]
        public string Name { get; set; }


        /// <summary>
        /// These int attributes default to 0, and XmlSerializer always writes them whether or not
        /// they were set.
        /// </summary>
        [XmlAttribute("validation")]
        public int Validation { get; set; }

        [XmlAttribute("sort")]
        public int Sort { get; set; }

        [XmlAttribute("display")]
        public int Display { get; set; }

        [XmlAttribute("displaytext")]
        public string DisplayText { get; set; }

        [XmlAttribute("fieldtype")]
        public int FieldType { get; set; }

        [XmlAttribute("entrytype")]
        public int EntryType { get; set; }

        /// <summary>
        /// Held as text, not a Guid, so no parse check happens when reading or writing it.
        /// </summary>
        [XmlAttribute("fieldid")]
        public string FieldId { get; set; }

        /// <summary>
        /// Gets or sets the type of the predef.
        /// </summary>
        /// <value>The type of the predef.</value>

        [XmlAttribute("predeftype")]
        public string PredefType { get; set; }

        /// <summary>
        /// Gets or sets the parent field id.
        /// </summary>
        /// <value>The parent field id.</value>
        [XmlAttribute("parentfieldid")]
        public string ParentFieldId { get; set; }

       
        /// <summary>
        /// Gets or sets a value indicating whether this field is selected for display.
        /// </summary>
        /// <value><c>true</c> if this instance is selected; otherwise, <c>false</c>.</value>
        [XmlIgnore]
        public bool IsSelected { get; set; }
    }
}
