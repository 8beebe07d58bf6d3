using System;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.BM
{
    /// <summary>
    /// <c>ReviewerEntity</c> provides the getter and setter using properties for the table REVIEWER.
    /// </summary>
    [Serializable]
    public class ReviewerEntity : BaseEntity
    {
        /// <summary>
        /// This parameterless constructor is needed for serialization. It leaves UserID null and
        /// ReviewerName null.
        /// </summary>
        public ReviewerEntity()
        {
        }

        /// <summary>
        /// Create a ReviewerEntity Instance)
        /// </summary>
        /// <param name="reviewerID">Value of ReviewerID</param>
        /// <param name="reviewTemplateID">Value of ReviewTemplateID</param>
        /// <param name="userID">Value of UserID</param>
        /// <param name="roleFlag">Value of RoleFlag</param>
        /// <param name="status">Value of Status</param>
        /// <param name="createDateUtc">Value of CreateDateUtc</param>
        /// <param name="lastModifiedUtc">Value of LastModifiedUtc</param>
        /// <param name="syncReady">Value of SyncReady</param>
        public ReviewerEntity(Guid reviewerID, Guid reviewTemplateID, Guid? userID, ReviewerRoleFlag roleFlag, Status status, DateTime? createDateUtc, DateTime? lastModifiedUtc, bool syncReady) : this()
        {
            this.ReviewerID = reviewerID;
            this.ReviewTemplateID = reviewTemplateID;
            // UserID is nullable, so a reviewer may be created with no linked user.
            this.UserID = userID;
            this.RoleFlag = roleFlag;
            this.Status = status;
            this.CreateDateUtc = createDateUtc;
            this.LastModifiedUtc = lastModifiedUtc;
            // ReviewerName is not set by this constructor and must be filled separately.
            this.SyncReady = syncReady;
        }

        /// <summary>
        /// Gets or sets <c>ReviewerID</c> Value
        /// </summary>
        /// <value>
        /// <c>ReviewerID</c>
        /// </value>
        public Guid ReviewerID { get; set; }

        /// <summary>
        /// Gets or sets <c>ReviewTemplateID</c> Value
        /// </summary>
        /// <value>
        /// <c>ReviewTemplateID</c>
        /// </value>
        public Guid ReviewTemplateID { get; set; }

        /// <summary>
        /// Gets or sets <c>UserID</c> Value
        /// </summary>
        /// <value>
        /// <c>UserID</c>
        /// </value>
        public Guid? UserID { get; set; }

        /// <summary>
        /// Gets or sets <c>RoleFlag</c> Value
        /// </summary>
        /// <value>
        /// <c>RoleFlag</c>
        /// </value>
        public ReviewerRoleFlag RoleFlag { get; set; }

        /// <summary>
        /// Gets or sets <c>Status</c> Value
        /// </summary>
        /// <value>
        /// <c>Status</c>
        /// </value>
        public Status Status { get; set; }

        /// <summary>
        /// Gets or sets <c>CreateDateUtc</c> Value
        /// </summary>
        /// <value>
        /// <c>CreateDateUtc</c>
        /// </value>
        public DateTime? CreateDateUtc { get; set; }

        /// <summary>
        /// Gets or sets <c>LastModifiedUtc</c> Value
        /// </summary>
        /// <value>
        /// <c>LastModifiedUtc</c>
        /// </value>
        public DateTime? LastModifiedUtc { get; set; }

        /// <summary>
        /// Gets or sets <c>SyncReady</c> Value
        /// </summary>
        /// <value>
        /// <c>SyncReady</c>
        /// </value>
        public bool SyncReady { get; set; }

        /// <summary>
        /// Gets or sets <c>ReviewerName</c> Value
        /// </summary>
        /// <value>
        /// <c>ReviewerName</c>
        /// </value>
        public string ReviewerName { get; set; }

    }
}
