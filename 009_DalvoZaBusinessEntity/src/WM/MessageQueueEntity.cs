/*
 * Represents one queued message for a user, machine and port. It carries a type byte, the message
 * data, linked activity and stored job IDs, a status, dispatch and prompt flag bytes, remarks, and
 * a secondary machine with its own remarks. The full constructor chains to the empty one and
 * assigns these fourteen values. PluginId, CreateDateUtc and SessionID are left at null,
 * DateTime.MinValue and null until set afterwards.
 */
using System;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.WM
{
    [Serializable]
    public class MessageQueueEntity : BaseEntity
    {
        #region Constructors

        public MessageQueueEntity()
        {
        }

        public MessageQueueEntity(Guid queueID, byte messageType, string userName, string machineName, string port, string messageData, Guid activityID, Guid storedJobID, byte status, byte dispatchFlags, byte promptFlags, string remarks, string secondaryMachineName, string secondaryRemarks)
            : this()
        {
            this.QueueID = queueID;
            this.MessageType = messageType;
            this.UserName = userName;
            this.MachineName = machineName;
            this.Port = port;
            this.MessageData = messageData;
            this.ActivityID = activityID;
            this.StoredJobID = storedJobID;
            this.Status = status;
            this.DispatchFlags = dispatchFlags;
            this.PromptFlags = promptFlags;
            this.Remarks = remarks;
            this.SecondaryMachineName = secondaryMachineName;
            this.SecondaryRemarks = secondaryRemarks;
        }

        #endregion

        #region Public Properties

        public Guid QueueID
        {
            get;
            set;
        }

        public byte MessageType
        {
            get;
            set;
        }

        [Trim()]
        public string UserName
        {
            get;
            set;
        }

        [Trim()]
        public string MachineName
        {
            get;
            set;
        }

        /// <summary>
        /// Kept as text rather than a number, so no range check applies.
        /// </summary>
        [Trim()]
        public string Port
        {
            get;
            set;
        }

        [Trim()]
        public string MessageData
        {
            get;
            set;
        }

        public Guid ActivityID
        {
            get;
            set;
        }

        public Guid StoredJobID
        {
            get;
            set;
        }

        public byte Status
        {
            get;
            set;
        }

        /// <summary>
        /// DispatchFlags and PromptFlags are single bytes (0 to 255), and this class does not
        /// interpret either one.
        /// </summary>
        public byte DispatchFlags
        {
            get;
            set;
        }

        public byte PromptFlags
        {
            get;
            set;
        }

        [Trim()]
        public string Remarks
        {
            get;
            set;
        }

        [Trim()]
        public string SecondaryMachineName
        {
            get;
            set;
        }

        [Trim()]
        public string SecondaryRemarks
        {
            get;
            set;
        }

        [Trim()]
        public string PluginId
        {
            get;
            set;
        }

        public DateTime CreateDateUtc
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, unlike QueueID and ActivityID, so a message can exist with no session.
        /// </summary>
        public Guid? SessionID
        {
            get;
            set;
        }

        #endregion
    }
}
