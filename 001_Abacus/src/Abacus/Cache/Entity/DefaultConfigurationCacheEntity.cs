using DalvoZa.Business.Entity.TR;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Abacus.Cache.Entity
{
    [Serializable()]
    [XmlRoot("defaultconfiguration")]
    public class DefaultConfigurationCacheEntity
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultConfigurationCacheEntity"/> class.
        /// </summary>
        public DefaultConfigurationCacheEntity()
        {
            //initial configuration;
            this.BillingItems = new List<BillingItems>();
            // Empty strings ensure the billcode, medianname and notes attributes are always
            // written. The names are kept as they stand so that they match the XML names.
            this.Billcode = string.Empty;
            this.Medianname = string.Empty;
            this.Notes = string.Empty;
        }

        ///  <summary>
        /// Gets the billing items list
        /// </summary>
        [XmlElement("billing")]
        public List<BillingItems> BillingItems { get; set; }

        /// <summary>
        /// Gets or sets the billcode.
        /// </summary>
        /// <value>The billcode.</value>
        [XmlAttribute("billcode")]
        public string Billcode { get; set; }

        ///  <summary>
        /// Gets or sets the medianname.
        /// </summary>
        /// <value>The medianname.</value>
        [XmlAttribute("medianname")]
        public string Medianname { get; set; }

        /// <summary>
        /// Gets or sets the notes.
        /// </summary>
        /// <value>The notes.</value>
        [XmlAttribute("notes")]
        public string Notes { get; set; }
    }
}
