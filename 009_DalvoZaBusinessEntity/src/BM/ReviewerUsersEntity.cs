using System;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.BM
{
    /// <summary>
    /// Entity class for table dbo.ReviewerUsers
    /// </summary>
    [Serializable]
    public class ReviewerUsersEntity : BaseEntity
    {
        #region Constructors

        /// <summary>
        /// Constructor method
        /// </summary>
        public ReviewerUsersEntity()
        {
            //Do nothing
        }

        /// <summary>
        /// Constructor method
        /// </summary>
        public ReviewerUsersEntity(Guid reviewerUserID, Guid reviewSettingID, Guid userID, ReviewerRoleFlag roleFlag, Status status, ReviewStatus reviewStatus, DateTime createDateUtc, DateTime lastModifiedUtc, bool syncReady)
            : this()
        {
            // The non-nullable Guid arguments fill nullable ReviewSettingID and UserID, so an
            // instance built here never holds null for them.
            this.ReviewerUserID = reviewerUserID;
            this.ReviewSettingID = reviewSettingID;
            this.UserID = userID;
            this.RoleFlag = roleFlag;
            // Status and ReviewStatus are kept as separate values and neither one updates the
            // other.
            this.Status = status;
            this.ReviewStatus = reviewStatus;
            this.CreateDateUtc = createDateUtc;
            this.LastModifiedUtc = lastModifiedUtc;
            // UserName, FirstName, LastName and Email are not constructor arguments and stay null
            // until filled in.
            this.SyncReady = syncReady;
        }

        #endregion Constructors

        /// <summary>
        /// ReviewerUserID 
        /// </summary>
        public Guid ReviewerUserID { get; set; }

        /// <summary>
        /// ReviewSettingID 
        /// </summary>
        public Guid? ReviewSettingID { get; set; }

        /// <summary>
        /// UserID 
        /// </summary>
        public Guid? UserID { get; set; }

        /// <summary>
        /// RoleFlag 
        /// </summary>
        public ReviewerRoleFlag RoleFlag { get; set; }

        /// <summary>
        /// Status 
        /// </summary>
        public Status Status { get; set; }

        /// <summary>
        /// ReviewerStatus 
        /// </summary>
        public ReviewStatus ReviewStatus { get; set; }

        /// <summary>
        /// CreateDateUtc 
        /// </summary>
        public DateTime? CreateDateUtc { get; set; }

        /// <summary>
        /// LastModifiedUtc 
        /// </summary>
        public DateTime? LastModifiedUtc { get; set; }

        /// <summary>
        /// SyncReady 
        /// </summary>
        public bool SyncReady { get; set; }
        //++ ENG-87
        /// <summary>
        /// UserName
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// FirstName 
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// LastName 
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// Email
        /// </summary>
        public string Email { get; set; }

    }
}
