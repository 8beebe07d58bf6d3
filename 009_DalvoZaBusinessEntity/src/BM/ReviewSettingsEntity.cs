using System;
using System.Collections.Generic;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.BM
{
    /// <summary>
    /// <c>ReviewSettingsEntity</c> provides the getter and setter using properties for the table REVIEWSETTINGS.
    /// </summary>
    [Serializable]
    public class ReviewSettingsEntity : BaseEntity
    {
        /// <summary>
        /// This parameterless constructor leaves ReviewerUsers null. Callers must create the list
        /// before adding reviewers to it.
        /// </summary>
        public ReviewSettingsEntity()
        {
        }

        /// <summary>
        /// Create a ReviewSettingsEntity Instance)
        /// </summary>
        /// <param name="reviewSettingID">Value of ReviewSettingID</param>
        /// <param name="reviewTemplateID">Value of ReviewTemplateID</param>
        /// <param name="name">Value of Name</param>
        /// <param name="startDate">Value of StartDate</param>
        /// <param name="endDate">Value of EndDate</param>
        /// <param name="workflowStartDate">Value of WorkFlowStartDate</param>
        /// <param name="workflowCutOfDate">Value of WorkFlowCutOfDate</param>
        /// <param name="status">Value of Status</param>
        /// <param name="reviewStatus">Value of ReviewStatus</param>
        /// <param name="isLock">Value of IsLock</param>
        /// <param name="isExecuted">Value of IsExecuted</param>
        /// <param name="createDateUtc">Value of CreateDateUtc</param>
        /// <param name="lastModifiedUtc">Value of LastModifiedUtc</param>
        /// <param name="syncReady">Value of SyncReady</param>
        public ReviewSettingsEntity(Guid reviewSettingID, Guid reviewTemplateID, string name, DateTime? startDate, DateTime? endDate, DateTime? workflowStartDate, DateTime? workflowCutOfDate, Status status, ReviewStatus reviewStatus, bool isLock, bool isExecuted, DateTime? createDateUtc, DateTime? lastModifiedUtc, bool syncReady) : this()
        {
            this.ReviewSettingID = reviewSettingID;
            this.ReviewTemplateID = reviewTemplateID;
            this.Name = name;
            // All four dates are nullable and stored as given. Nothing here checks that StartDate
            // comes before EndDate, or that WorkFlowStartDate comes before WorkFlowCutOfDate.
            this.StartDate = startDate;
            this.EndDate = endDate;
            this.WorkFlowStartDate = workflowStartDate;
            this.WorkFlowCutOfDate = workflowCutOfDate;
            this.Status = status;
            this.ReviewStatus = reviewStatus;
            // IsLock and IsExecuted are independent booleans, and this constructor does not tie
            // them to ReviewStatus.
            this.IsLock = isLock;
            this.IsExecuted = isExecuted;
            this.CreateDateUtc = createDateUtc;
            this.LastModifiedUtc = lastModifiedUtc;
            // IsActive and ReviewerUsers are not set by this constructor. IsActive stays false and
            // ReviewerUsers stays null.
            this.SyncReady = syncReady;
        }

        /// <summary>
        /// Gets or sets <c>ReviewSettingID</c> Value
        /// </summary>
        /// <value>
        /// <c>ReviewSettingID</c>
        /// </value>
        public Guid ReviewSettingID { get; set; }

        /// <summary>
        /// Gets or sets <c>ReviewTemplateID</c> Value
        /// </summary>
        /// <value>
        /// <c>ReviewTemplateID</c>
        /// </value>
        public Guid ReviewTemplateID { get; set; }

        /// <summary>
        /// Gets or sets <c>Name</c> Value
        /// </summary>
        /// <value>
        /// <c>Name</c>
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets <c>StartDate</c> Value
        /// </summary>
        /// <value>
        /// <c>StartDate</c>
        /// </value>
        public DateTime? StartDate { get; set; }

        /// <summary>
        /// Gets or sets <c>EndDate</c> Value
        /// </summary>
        /// <value>
        /// <c>EndDate</c>
        /// </value>
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Gets or sets <c>WorkFlowStartDate</c> Value
        /// </summary>
        /// <value>
        /// <c>WorkFlowStartDate</c>
        /// </value>
        public DateTime? WorkFlowStartDate { get; set; }

        /// <summary>
        /// Gets or sets <c>WorkFlowCutOfDate</c> Value
        /// </summary>
        /// <value>
        /// <c>WorkFlowCutOfDate</c>
        /// </value>
        public DateTime? WorkFlowCutOfDate { get; set; }

        /// <summary>
        /// Gets or sets <c>Status</c> Value
        /// </summary>
        /// <value>
        /// <c>Status</c>
        /// </value>
        public Status Status { get; set; }

        /// <summary>
        /// Gets or sets <c>ReviewStatus</c> Value
        /// </summary>
        /// <value>
        /// <c>ReviewStatus</c>
        /// </value>
        public ReviewStatus ReviewStatus { get; set; }

        /// <summary>
        /// Gets or sets <c>IsLock</c> Value
        /// </summary>
        /// <value>
        /// <c>IsLock</c>
        /// </value>
        public bool IsLock { get; set; }

        /// <summary>
        /// Gets or sets <c>IsExecuted</c> Value
        /// </summary>
        /// <value>
        /// <c>IsExecuted</c>
        /// </value>
        public bool IsExecuted { get; set; }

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
        /// Gets or sets <c>ReviewerUsers</c> Value
        /// </summary>
        /// <value>
        /// <c>ReviewerUsers</c>
        /// </value>
        public List<ReviewerUsersEntity> ReviewerUsers { get; set; }

        /// <summary>
        /// Gets or sets <c>IsActive</c> Value
        /// </summary>
        /// <value>
        /// <c>IsActive</c>
        /// </value>
        public bool IsActive { get; set; }

    }
}
