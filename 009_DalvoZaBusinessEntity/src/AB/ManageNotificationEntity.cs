/*
 * Models a notification setting. ManageNotificationEntity holds the action type, template ID,
 * status and a list of NotifiedUserEntity recipients, plus display strings such as shortened
 * template and user names. NotifiedUserEntity links one user to a notification through a mapping
 * ID and carries name, email, group and department details. NotifiedTemplateEntity is a plain ID
 * and name pair for templates.
 */
using System;
using DalvoZa.Common;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Resources;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.AB
{
    [Serializable]
    public class ManageNotificationEntity : BaseEntity
    {
        public Guid NotificationID { get; set; }

        /// <summary>
        /// The constructor does not create this list, so it is null until a caller assigns one;
        /// check for null before iterating.
        /// </summary>
        public List<NotifiedUserEntity> UserDetail { get; set; }

        /// <summary>
        /// TemplateID is a string here, matching NotifiedTemplateEntity.TemplateID rather than a
        /// Guid.
        /// </summary>
        public string TemplateID { get; set; }

        public ManageNotificationActionType ActionType { get; set; }

        public DateTime? CreateDateUtc { get; set; }

        public DateTime? LastModifiedUtc { get; set; }

        public byte Status { get; set; }

        public string ConsolidatedTemplateName { get; set; }

        public string ConsolidatedTemplateNameInShort { get; set; }

        public string UserNameInShort { get; set; }

        public string UserNameRemainingCount { get; set; }

        public int NotificationType { get; set; }

        public ManageNotificationEntity()
        { }
    }

    public class NotifiedUserEntity : BaseEntity
    {
        public NotifiedUserEntity()
        {

        }

        /// <summary>
        /// Sets only UserID, UserName and Email. ManageNotificationUserMappingID and NotificationID
        /// stay Guid.Empty, and Status stays 0.
        /// </summary>
        public NotifiedUserEntity(Guid userID, string userName, string email)
        {
            this.UserID = userID;
            this.UserName = userName;
            this.Email = email;
        }

        public Guid ManageNotificationUserMappingID { get; set; }

        public Guid NotificationID { get; set; }

        public Guid UserID { get; set; }

        public string UserName { get; set; }
        
        public string Email { get; set; }

        public DateTime? CreateDateUtc { get; set; }

        public DateTime? LastModifiedUtc { get; set; }

        public byte Status { get; set; }

        public ManageNotificationMapType Type { get; set; }

        public string GroupName { get; set; }

        public string DepartmentNumber { get; set; }

        public string DepartmentName { get; set; }
    }

    public class NotifiedTemplateEntity 
    {
        public NotifiedTemplateEntity()
        {
        }

        public NotifiedTemplateEntity(string templateID, string templateName)
        {
            this.TemplateID = templateID;
            this.TemplateName = templateName;
        }

        public string TemplateID { get; set; }

        public string TemplateName { get; set; }
    }
}
