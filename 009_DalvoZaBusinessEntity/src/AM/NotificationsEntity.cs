/*
 * Carries one notification as a serializable data object: its identifier, type, delivery medium,
 * target user name, workflow and record status, message payload and UTC creation, expiry and
 * modification times. It is filled either through the property setters after the empty constructor
 * or all at once through the full constructor, which also stores account and location identifiers
 * that are not declared here and so come from BaseEntity.
 */
using System;
using System.Xml.Serialization;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.AM
{
    //======================================================
    // NotificationsEntity : Transfer object for notifications
    //======================================================
    [Serializable()]
    public class NotificationsEntity : BaseEntity
    {
        //Fields

        //properties
        public Guid NotificationID { get; set; }

        public NotificationType Type { get; set; }

        public NotificationMedium Medium { get; set; }

        public String UserName { get; set; }

        public NotificationWorkFlowStatus WorkFlowStatus { get; set; }

        public Status Status { get; set; }

        public String MessageData { get; set; }

        public DateTime CreatedUTC { get; set; }

        public DateTime ExpiryUTC { get; set; }

        public DateTime LastModifiedUtc { get; set; }
        public String ReferenceID { get; set; }
        //properties

        //Constructors
        public NotificationsEntity()
        {
        }
        /// <summary>
        /// Takes every value except ReferenceID, which stays null until assigned separately; the
        /// chained default constructor does nothing, so the order of these assignments has no
        /// effect.
        /// </summary>
        public NotificationsEntity(Guid notificationID, NotificationType type, NotificationMedium medium, String userName,
            NotificationWorkFlowStatus workflowStatus, Status status, String messageData, DateTime createdUTC, DateTime expiryUTC, DateTime lastModifiedUtc, Guid accountID, Guid locationID)
            : this()//Invoking public default constructor
        {
            NotificationID = notificationID;
            Type = type;
            Medium = medium;
            UserName = userName;
            WorkFlowStatus = workflowStatus;
            Status = status;
            MessageData = messageData;
            CreatedUTC = createdUTC;
            ExpiryUTC = expiryUTC;
            LastModifiedUtc = lastModifiedUtc;
            AccountID = accountID;
            LocationID = locationID;
        }
        //Constructors
    }
}
