using System;
using System.Data.SqlClient;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.AU
{
    /// <summary>
    /// Represents a Audit Application Services.
    /// </summary>
    public class AuditApplicationServicesEntity : BusinessEntityRoot
    {
        /// <summary>
        /// Gets and Sets AuditId property.
        /// </summary>
        public Guid AuditID { get; set; }

        /// <summary>
        /// Gets and Sets AuditSeverity property.
        /// </summary>
        public AuditSeverity AuditSeverity { get; set; }

        /// <summary>
        /// Gets and Sets CreateDateUtc property.
        /// </summary>
        public DateTime CreateDateUtc { get; set; }

        /// <summary>
        /// Gets and Sets UpdateDateUtc property.
        /// </summary>
        public DateTime? UpdateDateUtc { get; set; }

        /// <summary>
        /// Gets and Sets ThreadType property.
        /// </summary>
        public AppServThreadType ThreadType { get; set; }

        /// <summary>
        /// Gets and Sets AuditType property.
        /// </summary>
        public AppServAuditType AuditType { get; set; }

        /// <summary>
        /// Gets and Sets TransactionRemarks property.
        /// </summary>
        public string TransactionRemarks { get; set; }

        /// <summary>
        /// Gets and sets AccountID property.
        /// </summary>
        public Guid AccountID { get; set; }

        /// <summary>
        /// Gets and sets LocationID property.
        /// </summary>
        public Guid? LocationID { get; set; }

        /// <summary>
        /// Gets and sets Status property.
        /// </summary>
        public DalvoZa.Common.Status Status { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public AuditApplicationServicesEntity()
        {
            // Guid.Empty marks an audit record that has not yet been given an ID.
            this.AuditID = Guid.Empty;
            this.AuditSeverity = AuditSeverity.Warning;
            // CreateDateUtc is taken when the object is constructed, not when the record is saved.
            this.CreateDateUtc = DateTime.UtcNow;
            this.UpdateDateUtc = null;
            this.ThreadType = AppServThreadType.None;
            this.AuditType = AppServAuditType.None;
            this.TransactionRemarks = String.Empty;
            this.AccountID = Guid.Empty;
            this.LocationID = null;
            // New audit records start Inactive with Warning severity until the caller sets other
            // values.
            this.Status = DalvoZa.Common.Status.Inactive;
        }

    }
}
