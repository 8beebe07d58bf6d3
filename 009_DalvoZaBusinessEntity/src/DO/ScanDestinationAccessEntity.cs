using System;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.DO
{/// <summary>
    /// Represents Scan Destination Access Entity.
    /// </summary>
    [Serializable]
    public class ScanDestinationAccessEntity:BaseEntity 
    {
        /// <summary>
        /// Gets or sets the scan destination access id.
        /// </summary>
        /// <value>
        /// The scandestination access id.
        /// </value>
        public System.Guid ScanDestinationAccessID { get; set; }

        /// <summary>
        /// Gets or sets the scan destination id.
        /// </summary>
        /// <value>
        /// The scan destination id.
        /// </value>
        public System.Guid ScanDestinationID { get; set; }

        /// <summary>
        /// Gets or sets the TargetType.
        /// </summary>
        /// <value>
        /// The TargetType.
        /// </value>
        public ScanAccessTargetType TargetType { get; set; }

        /// <summary>
        /// Gets or sets the TargetID.
        /// </summary>
        /// <value>
        /// The TargetID.
        /// </value>
        public Guid ScanAccessTargetID { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        public Common.Status Status { get; set; }

        /// <summary>
        /// Gets or sets the CreateDateUTC.
        /// </summary>
        /// <value name="CreateDateUTC">
        /// The CreateDateUTC.
        /// </value>
        public DateTime CreatedDateUTC { get; set; }

        /// <summary>
        /// Gets or sets the LastModifiedDateUtc.
        /// </summary>
        /// <value name="LastModifiedDateUtc">
        /// The LastModifiedDateUtc.
        /// </value>
        public Nullable<DateTime> LastModifiedDateUTC { get; set; }

        /// <summary>
        /// Gets or sets the ItemState.
        /// </summary>
        public TaskItemStates ItemState { get; set; }
    }
}
