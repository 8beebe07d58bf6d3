//===============================================================================
// Namespace import section
//===============================================================================
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using DalvoZa.DataAccess.Core;

namespace DalvoZa.Data
{
    /// <summary>
    /// Single ink entry of an ink usage record
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(TypeName = "ink")]
    public class Ink
    {
        [System.Xml.Serialization.XmlAttribute("id")]
        // ID of ink
        public string Id { get; set; }

        [System.Xml.Serialization.XmlAttribute("name")]
        // Name/Custom text of ink
        public string Name { get; set; }

        [System.Xml.Serialization.XmlAttribute("value")]
        // Value of ink
        public double Value { get; set; }
    }

    /// <summary>
    /// Ink usage with black and white and color totals and the used units
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(TypeName = "inkusage")]
    public class InkUsage
    {
        /// <summary>
        /// Defaults to inches, so an XML document without a units attribute reads back as inches.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private EnumUnits _units = EnumUnits.Inches;

        [System.Xml.Serialization.XmlAttribute("bw")]
        // Black and white ink usage
        public double Bw { get; set; }

        [System.Xml.Serialization.XmlAttribute("color")]
        // Color ink usage
        public double Color { get; set; }

        /// <summary>
        /// Not written to XML itself; UnitsInt carries the value instead.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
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

        /// <summary>
        /// Casting an int to an enum does not check it, so an unknown number from XML is kept as an
        /// undefined EnumUnits value.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("units")]
        // Units written as a number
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

        /// <summary>
        /// Written as repeated ink elements directly under inkusage, with no wrapping element.
        /// </summary>
        [System.Xml.Serialization.XmlElement("ink")]
        // List of inks
        public List<Ink> InkList { get; set; }
    }
}
