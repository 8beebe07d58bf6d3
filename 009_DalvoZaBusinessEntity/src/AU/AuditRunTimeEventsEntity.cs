using System;
using System.Xml.Serialization;
using DalvoZa.Common;
namespace DalvoZa.Business.Entity.AU
{
    /// <summary>
    /// <c>AuditRunTimeEventsEntity</c> provides the getter and setter using properties for the table AUDITRUNTIMEEVENTS.
    /// </summary>
    [Serializable]
    public class AuditRunTimeEventsEntity : BaseEntity
    {
        /// <summary>
        /// Create a AuditRunTimeEventsEntity Instance)
        /// </summary>
        public AuditRunTimeEventsEntity()
        {
        }

        /// <summary>
        /// Gets or sets <c>AuditRunTimeEventID</c> Value
        /// </summary>
        /// <value>
        /// <c>AuditRunTimeEventID</c>
        /// </value>
        public int AuditRunTimeEventID { get; set; }

        /// <summary>
        /// Gets or sets <c>AuditSeverity</c> Value
        /// </summary>
        /// <value>
        /// <c>AuditSeverity</c>
        /// </value>
        public AuditSeverity AuditSeverity { get; set; }

        /// <summary>
        /// Gets or sets <c>ErrorCode</c> Value
        /// </summary>
        /// <value>
        /// <c>ErrorCode</c>
        /// </value>
        public int ErrorCode { get; set; }

        /// <summary>
        /// Gets or sets <c>ErrorType</c> Value
        /// </summary>
        /// <value>
        /// <c>ErrorType</c>
        /// </value>
        [Trim]
        public string ErrorType { get; set; }

        /// <summary>
        /// Gets or sets <c>ErrorMessage</c> Value
        /// </summary>
        /// <value>
        /// <c>ErrorMessage</c>
        /// </value>
        [Trim]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Gets or sets <c>TaskID</c> Value
        /// </summary>
        /// <value>
        /// <c>TaskID</c>
        /// </value>
        public Guid TaskID { get; set; }

        /// <summary>
        /// Gets or sets <c>LastModifiedUtc</c> Value
        /// </summary>
        /// <value>
        /// <c>LastModifiedUtc</c>
        /// </value>
        public DateTime LastModifiedUtc { get; set; }

        /// <summary>
        /// Gets or sets <c>CreateDateUtc</c> Value
        /// </summary>
        /// <value>
        /// <c>CreateDateUtc</c>
        /// </value>
        public DateTime CreateDateUtc { get; set; }


        /// <summary>
        /// Gets or sets <c>AuditTypeID</c> Value
        /// </summary>
        /// <value>
        /// <c>AuditTypeID</c>
        /// </value>
        public int AuditTypeID { get; set; }

        /// <summary>
        /// Gets or sets <c>Active</c> Value
        /// </summary>
        /// <value>
        /// <c>Active</c>
        /// </value>
        public int Active { get; set; }

        /// <summary>
        /// Gets or sets <c>Status</c> Value
        /// </summary>
        /// <value>
        /// <c>Status</c>
        /// </value>
        public byte Status { get; set; }

        /// <summary>
        /// Gets or sets <c>AuditProcessed</c> Value
        /// </summary>
        /// <value>
        /// <c>AuditProcessed</c>
        /// </value>
        public bool AuditProcessed { get; set; }

        /// <summary>
        /// Gets or sets <c>FromMail</c> Value
        /// </summary>
        /// <value>
        /// <c>FromMail</c>
        /// </value>
        [Trim]
        public string FromMail { get; set; }

        /// <summary>
        /// Gets or sets <c>ToMail</c> Value
        /// </summary>
        /// <value>
        /// <c>ToMail</c>
        /// </value>
        [Trim]
        public string ToMail { get; set; }

        /// <summary>
        /// Gets or sets <c>Consolidated</c> Value
        /// </summary>
        /// <value>
        /// <c>Consolidated</c>
        /// </value>
        public bool Consolidated { get; set; }

        /// <summary>
        /// Gets or sets <c>IsNotified</c> Value
        /// </summary>
        /// <value>
        /// <c>IsNotified</c>
        /// </value>
        public bool IsNotified { get; set; }
    }
}
