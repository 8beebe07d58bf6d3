using System;
using System.Xml.Serialization;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.AU
{
    /// <summary>
    /// <c>AuditNotificationsEntity</c> provides the getter and setter using properties for the table AUDITNOTIFICATIONS.
    /// </summary>
    [Serializable]
    public class AuditNotificationsEntity
    {
        /// <summary>
        /// Create a AuditNotificationsEntity Instance)
        /// </summary>
        public AuditNotificationsEntity()
        {
        }

        /// <summary>
        /// Gets or sets <c>NotificationID</c> Value
        /// </summary>
        /// <value>
        /// <c>NotificationID</c>
        /// </value>
        public int NotificationID { get; set; }

        /// <summary>
        /// Gets or sets <c>AuditRunTimeEventID</c> Value
        /// </summary>
        /// <value>
        /// <c>AuditRunTimeEventID</c>
        /// </value>
        public int AuditRunTimeEventID { get; set; }

        /// <summary>
        /// Gets or sets <c>AuditTypeID</c> Value
        /// </summary>
        /// <value>
        /// <c>AuditTypeID</c>
        /// </value>
        public int AuditTypeID { get; set; }

        /// <summary>
        /// Gets or sets <c>FromEmail</c> Value
        /// </summary>
        /// <value>
        /// <c>FromEmail</c>
        /// </value>
        [Trim]
        public string FromEmail { get; set; }

        /// <summary>
        /// Gets or sets <c>ToEmail</c> Value
        /// </summary>
        /// <value>
        /// <c>ToEmail</c>
        /// </value>
        [Trim]
        public string ToEmail { get; set; }

        /// <summary>
        /// Gets or sets <c>Message</c> Value
        /// </summary>
        /// <value>
        /// <c>Message</c>
        /// </value>
        [Trim]
        public string Message { get; set; }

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
        /// Gets or sets <c>Status</c> Value
        /// </summary>
        /// <value>
        /// <c>Status</c>
        /// </value>
        public byte Status { get; set; }


        /// <summary>
        /// Gets or sets <c>ErrorMsg</c> Value
        /// </summary>
        /// <value>
        /// <c>ErrorMsg</c>
        /// </value>
        [Trim]
        public string ErrorMsg { get; set; }


        /// <summary>
        /// Gets or sets <c>SendDate</c> Value
        /// </summary>
        /// <value>
        /// <c>SendDate</c>
        /// </value>
        public DateTime SendDate { get; set; }


        /// <summary>
        /// Gets or sets <c>TaskID</c> Value
        /// </summary>
        /// <value>
        /// <c>TaskID</c>
        /// </value>
        public Guid TaskID { get; set; }


        /// <summary>
        /// Gets or sets <c>Consolidated</c> Value
        /// </summary>
        /// <value>
        /// <c>Consolidated</c>
        /// </value>
        public bool Consolidated { get; set; }

        /// <summary>
        /// Gets or sets <c>AuditNotificationProcessed</c> Value
        /// </summary>
        /// <value>
        /// <c>AuditNotificationProcessed</c>
        /// </value>
        public int AuditNotificationProcessed { get; set; }

        /// <summary>
        /// Gets or sets <c>FailedToSendNotification</c> Value
        /// </summary>
        /// <value>
        /// <c>FailedToSendNotification</c>
        /// </value>
        public int FailedToSendNotification { get; set; }
    }
}
