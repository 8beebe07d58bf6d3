/*
 * Represents a guest print request received by email. It holds the mail identifiers, sender and
 * receiver, the subject, page, document and copy counts, duplex and colour choices, and the
 * workflow type and status. It also holds an optional approver, the target equipment, a GPIN, a
 * validity period in hours and the list of stored jobs.
 */
using System;
using System.Collections.Generic;
using DalvoZa.Common;
using DalvoZa.Business.Entity.DM;

namespace DalvoZa.Business.Entity.TR
{
    public class GuestPrintRequestsEntity : BaseEntity
    {
        public GuestPrintRequestsEntity() { }

        public Guid RequestID { get; set; }
        public string MailUIDL { get; set; }
        public string ReceivedFromEmail { get; set; }
        public Guid UserID { get; set; }
        public string ReceviedByEmail { get; set; }
        public DateTime EmailDateTime { get; set; }
        public string SubjectLine { get; set; }
        public int TotalNumberOfPages { get; set; }
        public int DocumentsCount { get; set; }
        public int TotalNumberOfCopies { get; set; }
        public GuestPrintDuplexType IsDuplex { get; set; }
        public GuestPrintColorType IsColorPrint { get; set; }
        /// <summary>
        /// Nullable, so it stays null until an approver or rejecter is recorded.
        /// </summary>
        public Guid? ApprovedOrRejectedBy { get; set; }
        public GuestPrintWorkflowStatus WorkflowStatus { get; set; }
        public GuestPrintWorkflowType WorkflowType { get; set; }

        public EquipmentEntity EquipmentInfo { get; set; }
        public DateTime? PrintDateTimeUtc { get; set; }
        public DateTime CreateDateUtc { get; set; }
        public DateTime LastModifiedUtc { get; set; }
        public byte Status { get; set; }
        public string Remarks { get; set; }
        public string GPIN { get; set; }
        /// <summary>
        /// The validity period is a count of hours held as an int. Any expiry time must be computed
        /// from it, because it is not stored here.
        /// </summary>
        public int RequestValidTimeInHr { get; set; }
        /// <summary>
        /// It is null until assigned, because neither the constructor nor an initializer creates
        /// the list.
        /// </summary>
        public List<JobStoreEntity> JobList { get; set; }

    }
}
