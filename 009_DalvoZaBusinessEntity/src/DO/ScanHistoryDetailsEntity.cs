using System;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.DO
{
    /// <summary>
    /// Represents Scan History Details entity object.
    /// </summary>
    public class ScanHistoryDetailsEntity : BaseEntity
    {
        /// <summary>
        /// Gets or sets the history detail id.
        /// </summary>
        /// <value>
        /// The history detail id.
        /// </value>
        public Guid HistoryDetailID { get; set; }

        /// <summary>
        /// Gets or sets the scan history id.
        /// </summary>
        /// <value>
        /// The scan history id.
        /// </value>
        public Guid ScanHistoryID { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        public ScanDestinationInputType Type { get; set; }

        /// <summary>
        /// Gets or sets the scan destination id.
        /// </summary>
        /// <value>
        /// The scan destination id.
        /// </value>
        public Nullable<Guid> ScanDestinationID { get; set; }

        /// <summary>
        /// Gets or sets the custom destination.
        /// </summary>
        /// <value>
        /// The custom destination.
        /// </value>
        public string CustomDestination { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        public byte Status { get; set; }

        /// <summary>
        /// Gets or sets the workflow status.
        /// </summary>
        /// <value>
        /// The workflow status.
        /// </value>
        public ScanWorkflowStatus WorkflowStatus { get; set; }

        /// <summary>
        /// Free text note for this destination entry. It is not required and may be null.
        /// </summary>
        public string Remarks { get; set; }

        /// <summary>
        /// Full destination record, filled in when loaded. It is null when ScanDestinationID is
        /// null or the record was not loaded.
        /// </summary>
        public ScanDestinationEntity Destination { get; set; }
    }
}
