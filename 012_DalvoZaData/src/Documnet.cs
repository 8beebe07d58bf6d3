/*
 * Describes one submitted document as XML attributes of a document element: its name, the submit
 * date as text, the page size, counts of originals, copies, colour and duplex pages, dimensions,
 * units and flags, plus a nested ink-usage element. Units are serialized as a plain integer
 * through UnitsInt, while the typed Units property and the standard-size and area fields are left
 * out of the XML.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace DalvoZa.Data
{
    [XmlType("document")]
    [Serializable]
    public class Documnet
    {
        [XmlAttribute("name")]
        public string Name { get; set; }
        [XmlAttribute("submitdate")]
        public string SubmitDatestr { get; set; }
        [XmlAttribute("pagesizename")]
        public string PagesizeName { get; set; }
        [XmlAttribute("originals")]
        public int Originals { get; set; }
        [XmlAttribute("copies")]
        public int Copies { get; set; }
        [XmlAttribute("colorpages")]
        public int ColorPages { get; set; }
        [XmlAttribute("duplexpages")]
        public int DuplexPages { get; set; }


        [XmlAttribute("width")]
        public double Width { get; set; }
        [XmlAttribute("length")]
        public double Length { get; set; }
        /// <summary>
        /// Casts between the integer written to XML and the EnumUnits backing field it shares with
        /// Units, so both properties always agree.
        /// </summary>
        [XmlAttribute("units")]
        public int UnitsInt
        {
            get
            {
                return (int)_units;
            }
            set
            {
                _units = (EnumUnits)value;
            }
        }

        [XmlIgnore]
        EnumUnits _units = EnumUnits.Inches;
        [XmlIgnore]
        public EnumUnits Units
        {
            get
            {
                return _units;
            }
            set
            {
                _units = value;
            }
        }

        string _PageSizeDescription = string.Empty;
        [XmlIgnore]
        public string PageSizeDescription
        {
            get
            {
                // Only when a dimension is positive does this look up the DescriptionAttribute on
                // the enum member for the current units. For Width 8.5 and Length 11 it builds
                // "8.5 x 11 " followed by that description. Otherwise the last built text,
                // initially empty, is returned.
                if (this.Length > 0 || this.Width > 0)
                {
                    var memInfo = this.Units.GetType().GetField(this.Units.ToString());
                    var descriptionAttribute = (DescriptionAttribute)Attribute.GetCustomAttribute(memInfo, typeof(DescriptionAttribute));
                    if (descriptionAttribute != null && !string.IsNullOrEmpty(descriptionAttribute.Description))
                        _PageSizeDescription = this.Width + " x " + this.Length + " " + descriptionAttribute.Description;
                }
                return _PageSizeDescription;
            }            
        }

        [XmlAttribute("flags")]
        public int Flags { get; set; }

        [XmlElement("inkusage")]
        public InkUsage Ink { get; set; }

        [XmlIgnore]
        public int StdWidth { get; set; }
        [XmlIgnore]
        public int StdLength { get; set; }
        [XmlIgnore]
        public double StdtotalSqft { get; set; }
        [XmlIgnore]
        public double TotalSqft { get; set; }
    }
}
