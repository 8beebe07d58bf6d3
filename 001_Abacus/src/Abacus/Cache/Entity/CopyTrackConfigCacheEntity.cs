using DalvoZa.Business.Entity.TR;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Abacus.Cache.Entity
{
    /// <summary>
    /// Root element is "configuration", and each entry in Fields is written as a repeated "field"
    /// element directly under it, with no wrapper element.
    /// </summary>
    [Serializable()]
    [XmlRoot("configuration")]
    [XmlType(AnonymousType = true)]
    public class CopyTrackConfigCacheEntity
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CopyTrackConfigCacheEntity"/> class.
        /// </summary>
        public CopyTrackConfigCacheEntity()
        {
            //initial configuration;
            this.Fields = new List<CopyTrackFieldsCacheEntity>();
        }

        /// <summary>
        /// Gets or sets the fields.
        /// </summary>
        /// <value>The fields.</value>
        [XmlElement("field")]
        public List<CopyTrackFieldsCacheEntity> Fields { get; set; }

        /// <summary>
        /// Saving default configuration setting
        /// </summary>
        public DefaultConfigurationCacheEntity DefaultConfiguration { get; set; }

    }
}
