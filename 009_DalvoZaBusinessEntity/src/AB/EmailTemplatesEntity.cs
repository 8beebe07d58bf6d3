/*
 * Carries an email template's type, display text, subject, body, placeholder list and status, plus
 * a wrapper that pairs one template with a separate master template string.
 */
using System;
using DalvoZa.Common;
using System.ComponentModel.DataAnnotations;
using System.Resources;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.AB
{
    [Serializable]
    public class EmailTemplatesEntity : BaseEntity
    {
        public Guid TemplateID { get; set; }

        public EmailType EmailType { get; set; }

        public string DisplayText { get; set; }

        public string EmailSubject { get; set; }

        public string EmailBody { get; set; }

        public string AvilablePlaceHolders { get; set; }
        public byte Status { get; set; }   
        public EmailTemplatesEntity()
        { }
        
    }

    /// <summary>
    /// Not marked Serializable, unlike EmailTemplatesEntity; EmailTemplate is null until assigned.
    /// </summary>
    public class EmailTemplateWithMasterEntity : BaseEntity
    {
        public EmailTemplatesEntity EmailTemplate { get; set; }
        public string MasterTemplate { get; set; }
    }
}
