/*
 * Records one generated email, with its template, subject, body, recipients, attachment paths,
 * timestamps, precedence and send status. It also records attempt details such as file size,
 * response code and attempt count. The attachments are held as a list of path-only objects.
 */
using System;
using System.Collections.Generic;
using DalvoZa.Common;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.TR
{
    public class EmailHistoryEntity : BaseEntity
    {
        public Guid HistoryID { get; set; }
        public Guid TemplateID { get; set; }
        public string EmailSubject { get; set; }
        public string EmailBody { get; set; }
        public string SendTo { get; set; }
        /// <summary>
        /// The list has no initializer, so it is null until assigned. Callers must check for null
        /// before iterating it.
        /// </summary>
        public List<EmailAttachemntInfo> AttachmentInfoObject { get; set; }
        public DateTime GeneratedOnUtc { get; set; }
        public DateTime ModifiedOnUtc { get; set; }
        /// <summary>
        /// The expiry and sent times are nullable, so an email that has not been sent, or one with
        /// no expiry, keeps null in those fields.
        /// </summary>
        public DateTime? ExpireOnUtc { get; set; }

        public EmailPrecedence Precedence { get; set; }

        public EmailSendStatus SendStatus { get; set; }
        public DateTime? SentOnUtc { get; set; }
        /// <summary>
        /// These fields are used to save record in database after Email sending
        /// </summary>
        #region Attemption
        public long FileSize { get; set; }
        public string ResponseCode { get; set; }
        public int NoAttempts { get; set; }
        #endregion
    }

    [Serializable]
    public class EmailAttachemntInfo
    {
        public string FilePath { get; set; }
    }
}
