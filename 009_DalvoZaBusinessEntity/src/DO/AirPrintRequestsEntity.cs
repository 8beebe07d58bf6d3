using System;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.DO
{
    /// <summary>
    /// Represents Print request.
    /// </summary>
    public class AirPrintRequestsEntity : BaseEntity
    {
        /// <summary>
        /// Gets or sets the request id.
        /// </summary>
        /// <value>
        /// The request id.
        /// </value>
        public System.Guid RequestID { get; set; }

        /// <summary>
        /// Gets or sets the Job UI ID.
        /// </summary>
        /// <value>
        /// The Job UI ID.
        /// </value>
        public string JobUIID { get; set; }

        /// <summary>
        /// Gets or sets the Equipment id.
        /// </summary>
        /// <value>
        /// The Equipment id.
        /// </value>
        public Nullable<Guid> EquipmentID { get; set; }

        /// <summary>
        /// Gets or sets the user id.
        /// </summary>
        /// <value>
        /// The user id.
        /// </value>
        public System.Guid UserID { get; set; }

        /// <summary>
        /// Gets or sets the document name.
        /// </summary>
        /// <value>
        /// The document name.
        /// </value>
        public string JobName { get; set; }

        /// <summary>
        /// Gets or sets the Document path of a print job.
        /// </summary>
        /// <value>
        /// The Document path of a print job.
        /// </value>
        public string DocumentPath { get; set; }

        /// <summary>
        /// Gets or sets the duplex option
        /// </summary>
        /// <value>
        /// The duplex option
        /// </value>
        public bool Duplex { get; set; }

        /// <summary>
        /// Gets or sets the isColor option
        /// </summary>
        /// <value>
        /// The Color option
        /// </value>
        public bool Color { get; set;}

        /// <summary>
        /// Gets or sets the no of copies
        /// </summary>
        /// <value>
        /// No of copies.
        /// </value>
        public int NoCopies { get; set; }

        /// <summary>
        /// Gets or sets the create date utc.
        /// </summary>
        /// <value>
        /// The create date utc.
        /// </value>
        public DateTime CreateDateUtc { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        public byte Status { get; set; }
    }

}//End of DalvoZa.Business.Entity.DO Namespace
