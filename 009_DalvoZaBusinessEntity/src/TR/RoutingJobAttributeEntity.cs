/*
 * Holds one routing job attribute as a name, a value and a category, all written as XML attributes
 * of an attribute element.
 */
#region Using Directives
using System;
using System.Xml.Serialization;
using DalvoZa.Common;
#endregion

namespace DalvoZa.Business.Entity.TR
{
    /// <summary>
    /// Represents a routing job attribute
    /// </summary>
    /// <CreateDate>14/Sept/2011</CreateDate>
    /// <ModifyDate>14/Sept/2011</ModifyDate>
    /// <version>11001</version>
    [Serializable]
    [XmlRoot("attribute")]
    public class RoutingJobAttributeEntity
    {
        /// <summary>
        /// All three fields start empty rather than null, so a deserialized element that lacks any
        /// of these attributes reads as empty text.
        /// </summary>
        public RoutingJobAttributeEntity()
        {
            this.Name = string.Empty;
            this.Value = string.Empty;
            this.Category = string.Empty;
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one leaves Category null instead of empty.
        /// </summary>
        public RoutingJobAttributeEntity(string name, string value)
        {
            this.Name = name;
            this.Value = value;
        }

        [TrimAttribute]
        [XmlAttribute("name")]
        public string Name { get; set; }

        [TrimAttribute]
        [XmlAttribute("value")]
        public string Value { get; set; }

        [TrimAttribute]
        [XmlAttribute("category")]
        public string Category { get; set; }
    }

}
