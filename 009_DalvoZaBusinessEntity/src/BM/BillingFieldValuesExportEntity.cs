using System;
using System.Linq;
using System.Xml.Serialization;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.BM
{
    /// <summary>
    /// Entity class for Export billing data
    /// </summary>
    [Serializable]
    public class BillingFieldValuesExportEntity : BaseEntity
    {
        /// <summary>
        /// Fields that are either Not inherited from overridee-able (Overrideable Fields)

        /// Fields that are are inherited from an overrided Project (OverRide from Project fields)

        /// Fields that are Unlisted (Not defined)

        /// Leading Zero fields that include the Job Number
        /// </summary>
        #region Properties

        /// <summary>
        /// ParentFieldType
        /// </summary>
        [Trim]
        [XmlAttribute("parentfieldtype")]
        public String ParentFieldType { get; set; }

        /// <summary>
        /// FieldValueID 
        /// </summary>
        [Trim]
        [XmlAttribute("parentid")]
        public String ParentIDValue { get; set; }

        /// <summary>
        /// Backing value for ParentID, kept out of XML; the string attribute ParentIDValue is what
        /// gets exchanged.
        /// </summary>
        private Guid parendID = Guid.Empty;
        /// <summary>
        /// FieldValueID 
        /// </summary>
        [XmlIgnore]
        public Guid ParentID
        {
            // A parseable ParentIDValue overwrites the cached Guid on every read, so a value set
            // through the setter lasts only while the string fails to parse.
            get 
            {
                Guid guid;
                // TryParse fails on null, empty or malformed text and leaves the last cached
                // value, Guid.Empty at first, in place.
                if (Guid.TryParse(ParentIDValue, out guid))
                    parendID = guid;
                return parendID;
            }
            set { parendID = value; }
        }

        /// <summary>
        /// FieldValueID 
        /// </summary>
        [Trim]
        [XmlAttribute("fieldtype")]
        public String FieldType { get; set; }


        /// <summary>
        /// FieldValueID 
        /// </summary>
        [Trim]
        [XmlAttribute("fieldvalueid")]
        public String FieldValueIDValue { get; set; }

        /// <summary>
        /// Backing value for FieldValueID; XML carries only the string FieldValueIDValue.
        /// </summary>
        private Guid fieldValueID = Guid.Empty;
        /// <summary>
        /// FieldValueID 
        /// </summary>
        [XmlIgnore]
        public Guid FieldValueID
        {
            get 
            {
                Guid guid;
                // Same rule as ParentID: a valid FieldValueIDValue string takes precedence over
                // anything set through the setter.
                if (Guid.TryParse(FieldValueIDValue, out guid))
                    fieldValueID = guid;
                return fieldValueID;
            }
            set { fieldValueID = value; }
        }

        /// <summary>
        /// FieldID 
        /// </summary>
        [Trim]
        [XmlAttribute("fieldid")]
        public String FieldIDValue { get; set; }

        /// <summary>
        /// Backing value for FieldID; XML carries only the string FieldIDValue.
        /// </summary>
        private Guid fieldID = Guid.Empty;
        /// <summary>
        /// FieldID 
        /// </summary>
        [XmlIgnore]
        public Guid FieldID
        {
            get 
            {
                Guid guid;
                // Same rule again: FieldIDValue wins when it parses, otherwise the last cached
                // Guid is returned.
                if (Guid.TryParse(FieldIDValue, out guid))
                    fieldID = guid;
                return fieldID;
            }
            set { fieldID = value; }
        }

        /// <summary>
        /// Number 
        /// </summary>
        [Trim]
        [XmlAttribute("fieldnumber")]
        public String FieldNumber { get; set; }

        /// <summary>
        /// Name 
        /// </summary>
        [Trim]
        [XmlAttribute("fieldname")]
        public String FieldName { get; set; }

        /// <summary>
        /// PredefinedFieldType 
        /// </summary>
        [Trim]
        [XmlAttribute("predefinedfieldtype")]
        public String PredefinedFieldTypeValue { get; set; }

        /// <summary>
        /// Backing value for PredefinedFieldType, returned as is whenever the string attribute does
        /// not parse.
        /// </summary>
        private byte predefinedFieldType = 0;
        /// <summary>
        /// PredefinedFieldType 
        /// </summary>
        [XmlIgnore]
        public byte PredefinedFieldType
        {
            get 
            {
                byte val;
                // byte.TryParse rejects text outside 0 to 255, for example "300" or "-1", and the
                // cached value, 0 at first, is kept.
                if (byte.TryParse(PredefinedFieldTypeValue, out val))
                    predefinedFieldType = val;
                return predefinedFieldType;
            }
            set { predefinedFieldType = value; }
        }

        /// <summary>
        /// Status
        /// </summary>
        [Trim]
        [XmlAttribute("status")]
        public String StatusValue { get; set; }

        /// <summary>
        /// -1 is what Status returns when StatusValue has never parsed and nothing was set, which
        /// keeps it apart from a parsed 0.
        /// </summary>
        int status = -1;
        /// <summary>
        /// Status
        /// </summary>
        [XmlIgnore]
        public int Status
        {
            get 
            {
                int val;
                // int.TryParse fails on text such as "1.0" or on values past Int32 range, and the
                // cached status is returned unchanged.
                if (int.TryParse(StatusValue, out val))
                    status = val;
                return status;
            }
            set { status = value; }
        }
        #endregion Properties
    }
}
