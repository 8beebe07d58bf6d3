using System;
using System.Collections.Generic;
using DalvoZa.Common;


namespace DalvoZa.Business.Entity.BM
{
    /// <summary>
    /// Entity class for table dbo.ReviewTemplates
    /// </summary>
    [Serializable]
    public class ReviewTemplatesEntity : BaseEntity
    {
        #region Constructors

        /// <summary>
        /// Constructor method
        /// </summary>
        public ReviewTemplatesEntity()
        {
            //Do nothing
        }

        /// <summary>
        /// Constructor method
        /// </summary>
        public ReviewTemplatesEntity(Guid reviewTemplateID, Guid? reviewFilterID, string name, DateTime startDate, DateTime endDate, DateTime workflowStartDate, DateTime workflowCutOfDate, bool isUseBillingCalendar, Status status, DateTime createDateUtc, DateTime lastModifiedUtc, Guid accountID, Guid? locationID, bool syncReady, Guid createdByID)
            : this()
        {
            // reviewFilterID and locationID pass through as nullable; the other Guid and DateTime
            // arguments become non-null values in nullable properties.
            this.ReviewTemplateID = reviewTemplateID;
            this.ReviewFilterID = reviewFilterID;            
            this.Name = name;
            this.StartDate = startDate;
            this.EndDate = endDate;
            this.WorkFlowStartDate = workflowStartDate;
            // WorkFlowCutOfDate is not checked against WorkFlowStartDate or the Start and End
            // dates.
            this.WorkFlowCutOfDate = workflowCutOfDate;
            this.IsUseBillingCalendar = isUseBillingCalendar;
            this.Status = status;
            this.CreateDateUtc = createDateUtc;
            this.LastModifiedUtc = lastModifiedUtc;
            this.AccountID = accountID;
            this.LocationID = locationID;
            this.SyncReady = syncReady;
            // TaskID, Active and Reviewers are not set by any constructor, so Reviewers stays null
            // until assigned and must be checked before use.
            this.CreatedByID = createdByID;
        }

        #endregion Constructors

        /// <summary>
        /// ReviewTemplateID 
        /// </summary>
        public Guid ReviewTemplateID { get; set; }

        /// <summary>
        /// ReviewFilterID 
        /// </summary>
        public Guid? ReviewFilterID { get; set; }

        /// <summary>
        /// TaskID 
        /// </summary>
        public Guid? TaskID { get; set; }

        /// <summary>
        /// Name 
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// StartDate 
        /// </summary>
        public DateTime? StartDate { get; set; }

        /// <summary>
        /// EndDate 
        /// </summary>
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// WorkFlowStartDate
        /// </summary>
        public DateTime? WorkFlowStartDate { get; set; }

        /// <summary>
        /// WorkFlowCutOfDate
        /// </summary>
        public DateTime? WorkFlowCutOfDate { get; set; }

        /// <summary>
        /// IsUseBillingCalendar 
        /// </summary>
        public bool IsUseBillingCalendar { get; set; }

        /// <summary>
        /// Status 
        /// </summary>
        public Status Status { get; set; }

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

        /// <summary>
        /// CreatedByID
        /// </summary>
        public Guid? CreatedByID { get; set; }

        /// <summary>
        /// Gets or set the Active status
        /// </summary>
        public bool Active { get; set; }

        /// <summary>
        /// Reviewers
        /// </summary>
        public List<ReviewerEntity> Reviewers { get; set; }
    }
}
