using System;
using System.Collections.Generic;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.DO 
{
    /// <summary>
    /// Represents the Scan To Desk Request Table entity object.
    /// </summary>
    [Serializable]
    public class ScanToDeskRequestEntity : BaseEntity
    {
        /// <summary>
        /// Gets or sets the ScanToDeskRequest Id.
        /// </summary>
        /// <value>
        /// The ScanToDeskRequestId.
        /// </value>
        public Guid STDRequestID { get; set; }

        /// <summary>
        /// Gets or sets the ServerIP.
        /// </summary>
        /// <value>
        /// The ServerIP.
        /// </value>
        public string ServerIP { get; set; }

        /// <summary>
        /// Gets or sets the ServerName.
        /// </summary>
        /// <value>
        /// The ServerName.
        /// </value>
        public string ServerName { get; set; }

        /// <summary>
        /// Gets or sets the User Id.
        /// </summary>
        /// <value>
        /// The User Id.
        /// </value>
        public Guid UserID { get; set; }

        /// <summary>
        /// Gets or sets the EquipmentID.
        /// </summary>
        /// <value>
        /// The EquipmentID.
        /// </value>
        public Guid DeviceID { get; set; }

        /// <summary>
        /// Gets or sets the ScanSessionRefID.
        /// </summary>
        /// <value>
        /// The ScanSessionRef ID.
        /// </value>
        public string ScanSessionRefID { get; set; }

        /// <summary>
        /// Gets or sets the FileName.
        /// </summary>
        /// <value>
        /// The ScanFileName.
        /// </value>
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the FileSize.
        /// </summary>
        /// <value>
        /// The ScanFileSize.
        /// </value>
        public double FileSize { get; set; }

        /// <summary>
        /// Gets or sets the FileID.
        /// </summary>
        /// <value>
        /// The FileID.
        /// </value>
        public String FileID { get; set; }

        /// <summary>
        /// Gets or sets the current status of the particular scan request.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        public Common.Status Status { get; set; }

        /// <summary>
        /// Gets or sets the CreateDateUTC.
        /// </summary>
        /// <value>
        /// The CreateDateUTC.
        /// </value>
        public DateTime CreateDateUTC { get; set; }

        /// <summary>
        /// Gets or sets the WorkflowStatus.
        /// </summary>
        /// <value>
        /// The WorkflowStatus.
        /// </value>
        public ScanToDeskWorkflowStatus WorkflowStatus { get; set; }

        /// <summary>
        /// Gets or sets the LoginSessionID.
        /// </summary>
        /// <value>
        /// The LoginSessionID.
        /// </value>
        public Guid LoginSessionID { get; set; }

        /// <summary>
        /// Gets or sets Details.
        /// </summary>
        /// <value>
        /// The Details.
        /// </value>
        public List<ScanToDeskRequestDetailsEntity> Details { get; set; }

        /// <summary>
        /// Gets or sets the Device Name.
        /// </summary>
        /// <value>
        /// The Device Name.
        /// </value>
        public string DeviceName { get; set; }
    }
}
