using System;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.AB
{
    /// <summary>
    /// Represents the Report File Settings Entity
    /// </summary>
    [Serializable]
    [XmlRoot("reportsettings")]
    public class ReportFileSettingsEntity
    {
        /// <summary>
        /// Gets Sets the Condition
        /// </summary>      
        [XmlAttribute("condition")]
        public string Condition { get; set; }

        ///<summary>
        /// Gets Sets the Report ID
        /// </summary>
        [XmlAttribute("reportID")]
        public Guid ReportID { get; set; }

        /// <summary>
        /// Gets Sets the Report Profile ID
        /// </summary>
        [XmlAttribute("reportprofileID")]
        public Guid ReportProfileID { get; set; }           
      
        /// <summary>
        /// Gets Sets the Start Date
        /// </summary>
        [XmlAttribute("startDate")]
        public string StartDateStr { get; set; }               
        
        /// <summary>
        /// Gets Sets the End Date
        /// </summary>
        [XmlAttribute("endDate")]
        public string EndDateStr { get; set; }

        /// <summary>
        /// Gets Sets the Report Title
        /// </summary>
        [XmlAttribute("reportTitle")]
        public string ReportTitle { get; set; }

        /// <summary>
        /// Gets Sets the Invoice Mask
        /// </summary>
        [XmlAttribute("invoiceMask")]
        public string InvoiceMask { get; set; }

        /// <summary>
        /// Gets Sets the Start Number
        /// </summary>
        [XmlAttribute("startNumber")]
        public string StartNumber { get; set; }

        /// <summary>
        /// The attribute name keeps its capital letters, unlike the other attributes here; renaming
        /// it would stop stored XML from matching.
        /// </summary>
        [XmlAttribute("IsSplitByLocation")]
        public bool IsSplitByLocation { get; set; }
    }
}
