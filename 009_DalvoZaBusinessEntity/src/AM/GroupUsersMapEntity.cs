using System;

namespace DalvoZa.Business.Entity.AM
{
    /// <summary>
    /// Entity class for Group Users Map and its properties
    /// </summary>
    [Serializable]
    public class GroupUsersMapEntity : BaseEntity
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupUsersMapEntity"/> class.
        /// </summary>
        public GroupUsersMapEntity()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupUsersMapEntity"/> class.
        /// </summary>
        /// <param name="groupID">The group ID of the group</param>
        /// <param name="userID">The user ID of the user</param>
        /// <param name="lastModifiedUtc">The date and time when the group users map information was last modified</param>
        public GroupUsersMapEntity(Guid groupID, Guid userID, DateTime lastModifiedUtc)
            : this()
        {
            // No constructor sets a map id; the pair of GroupID and UserID is the only identity
            // this class holds.
            this.GroupID = groupID;
            this.UserID = userID;
            // Stored as given; nothing here converts to UTC, so callers must pass a UTC value.
            this.LastModifiedUtc = lastModifiedUtc;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the group id of the group
        /// </summary>
        /// <value>The group ID of the group</value>
        public Guid GroupID { get; set; }

        /// <summary>
        /// Gets or sets the user id of the user
        /// </summary>
        /// <value>The user ID of the user</value>
        public Guid UserID { get; set; }

        /// <summary>
        /// Gets or sets the date and time when the group users map information was last modified
        /// </summary>
        /// <value>The date and time when the group users map information was last modified</value>
        public DateTime LastModifiedUtc { get; set; }

        #endregion
    }
}
