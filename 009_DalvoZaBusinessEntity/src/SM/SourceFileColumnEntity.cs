/*
 * Describes one column of a source file as an XML-serializable record. Id, name and display name
 * are attributes, while the data type and control type are kept as text elements. Two XmlIgnore
 * properties present that text as enums: each read parses the stored text, and each write replaces
 * it.
 */
using System;
using DalvoZa.Common;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.SM
{
    [Serializable()]
    public class SourceFileColumnEntity
    {
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to build the object before it
        /// fills in attributes and elements.
        /// </summary>
        public SourceFileColumnEntity()
        {
        }
        /// <summary>
        /// The last two arguments go through the enum property setters, so they end up stored as
        /// text in InputDataTypeText and InputcontrolTypeText.
        /// </summary>
        public SourceFileColumnEntity(int id, string name, string displayName, InputDataType inputDataType,
            FieldSelectionType inputControlType)
        {
            this.ID = id;
            this.Name = name;
            this.DisplayName = displayName;
            this.InputDataType = inputDataType;
            this.InputControlType = inputControlType;
        }

        [XmlAttribute("id")]
        public int ID { get; set; }

        [XmlAttribute("name"), Trim]
        public string Name { get; set; }

        [XmlAttribute("displayname"), Trim]
        public string DisplayName { get; set; }

        [XmlElement("datatype"), Trim]
        public string InputDataTypeText { get; set; }

        [XmlIgnore]
        public InputDataType InputDataType
        {
            // An empty or missing text gives AlphaNumeric. Otherwise Enum.Parse accepts a member
            // name or a numeric string, and non-numeric text that names no member throws
            // ArgumentException.
            get
            {
                InputDataType objInputDataType = InputDataType.AlphaNumeric;
                if (string.IsNullOrEmpty(this.InputDataTypeText) == false)
                {
                    objInputDataType = (InputDataType)Enum.Parse(typeof(InputDataType), this.InputDataTypeText);
                }
                return objInputDataType;
            }
            set
            {
                // The enum is cast to int before AsString, so the stored text is built from the
                // number, not the member name.
                this.InputDataTypeText = ((int)value).AsString();
            }
        }

        [XmlElement("controltype"), Trim]
		public string InputcontrolTypeText;

		[XmlIgnore]
        public FieldSelectionType InputControlType
        {
            get
            {
                // With no text, the result is the zero value of FieldSelectionType rather than a
                // named choice like the one InputDataType uses.
                FieldSelectionType objInputcontrolTypeText = default(FieldSelectionType);
                if (string.IsNullOrEmpty(this.InputcontrolTypeText) == false)
                {
                    objInputcontrolTypeText = (FieldSelectionType)Enum.Parse(typeof(FieldSelectionType), this.InputcontrolTypeText);
                }
                return objInputcontrolTypeText;
            }
            set
            {
                this.InputcontrolTypeText = ((int)value).AsString();
            }
        }
    }
}
