using System;
using System.Collections.Generic;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.DO
{
    /// <summary>
    /// Represents Scan History entity object.
    /// </summary>
    public class ScanHistoryEntity : BaseEntity
    {
        /// <summary>
        /// Gets or sets the scan history id.
        /// </summary>
        /// <value>
        /// The scan history id.
        /// </value>
        public Guid ScanHistoryID { get; set; }

        /// <summary>
        /// Gets or sets the user id.
        /// </summary>
        /// <value>
        /// The user id.
        /// </value>
        public Guid UserID { get; set; }

        /// <summary>
        /// Gets or sets the device id.
        /// </summary>
        /// <value>
        /// The device id.
        /// </value>
        public Guid DeviceID { get; set; }

        /// <summary>
        /// Gets or sets the scan session ref id.
        /// </summary>
        /// <value>
        /// The scan session ref id.
        /// </value>
        public Guid ScanSessionRefID { get; set; }

        /// <summary>
        /// Gets or sets the workflow status.
        /// </summary>
        /// <value>
        /// The workflow status.
        /// </value>
        public ScanWorkflowStatus WorkflowStatus { get; set; }

        /// <summary>
        /// Gets or sets the scan info.
        /// </summary>
        /// <value>
        /// The scan info.
        /// </value>
        public string ScanInfo { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        public byte Status { get; set; }

        /// <summary>
        /// Gets or sets the created date UTC.
        /// </summary>
        /// <value>
        /// The created date UTC.
        /// </value>
        public DateTime CreatedDateUTC { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is favorite.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is favorite; otherwise, <c>false</c>.
        /// </value>
        public bool IsFavourite { get; set; }

        /// <summary>
        /// Gets or sets the type of the destination.
        /// </summary>
        /// <value>
        /// The type of the destination.
        /// </value>
        public ScanDestinationType DestinationType { get; set; }

        
        /// <summary>
        /// Gets or sets the scan history details.
        /// </summary>
        /// <value>
        /// The details.
        /// </value>
        public List<ScanHistoryDetailsEntity> Details { get; set; }

        /// <summary>
        /// Gets or sets the scan information object.
        /// </summary>
        /// <value>
        /// Scan information object
        /// </value>
        public ScanHistoryScanInfoEntity ScanInfoObject
        {
            // Typed view of ScanInfo. Each read decrypts and parses again and returns a new
            // object, so edits to it are lost unless the object is assigned back.
            get
            {
                // An empty or null ScanInfo means no scan information was stored, so the getter
                // returns null without trying to decrypt.
                if (!string.IsNullOrEmpty(ScanInfo))
                { 
                    // ScanInfo holds encrypted XML, so it is decrypted first and then turned into
                    // the object. Text that is damaged or not encrypted makes this call throw.
                    return ExtensionClass.Decript(ScanInfo).FromXMLToObject<ScanHistoryScanInfoEntity>();
                }
                // Callers must check for null before reading FileName or MellatiaInfo.
                return null;
            }
            // Assigning the property stores the object as XML and then encrypts it, so ScanInfo
            // always stays in the encrypted form that the getter expects.
            set
            {
                // Assigning null calls ToXml on null, and what happens then depends on that
                // extension method, so clear ScanInfo directly to remove the information.
                ScanInfo = (value.ToXml()).Encript();
            }
        }

        /// <summary>
        /// Get or set LoginSessionID
        /// </summary>
        public Guid LoginSessionID { get; set; }
    }
}
