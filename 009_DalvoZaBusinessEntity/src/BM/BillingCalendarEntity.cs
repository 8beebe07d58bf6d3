using System;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.BM
{
    /// <summary>
    /// Entity class for table dbo.BillingCalenders
    /// </summary>
    [Serializable]
    public class BillingCalendarEntity : BaseEntity
    {
        #region Constructors

        /// <summary>
        /// Constructor method
        /// </summary>
        public BillingCalendarEntity()
        {
           
        }

        /// <summary>
        /// Constructor method
        /// </summary>
        public BillingCalendarEntity(Guid billingCalendarID, DateTime? startDate, DateTime? endDate, Status status,
                                    int moduleType, DateTime createDateUtc, 
                                    DateTime lastModifiedUtc)
            : this()
        {
            // Start and end dates stay nullable and are not compared here, so an EndDate earlier
            // than StartDate is accepted.
            this.BillingCalendarID = billingCalendarID;
            this.StartDate = startDate;
            this.EndDate = endDate;
            this.Status = status;
            // ModuleType is a plain int in this class while the run-status entity types its module
            // as BillingCalenderModuleType, so callers convert between the two.
            this.ModuleType = moduleType;
            this.CreateDateUtc = createDateUtc;
            // BillingCalendarRunStatus, ItemState and the workflow dates are not constructor
            // arguments and stay at their defaults until assigned.
            this.LastModifiedUtc = lastModifiedUtc;           
           
        }

        #endregion Constructors

        /// <summary>
        /// BillingCalendarID 
        /// </summary>
        public Guid BillingCalendarID { get; set; }

        /// <summary>
        /// StartDate 
        /// </summary>
        public DateTime? StartDate { get; set; }

        /// <summary>
        /// EndDate 
        /// </summary>
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// ModuleType 
        /// </summary>
        public int ModuleType { get; set; }

        /// <summary>
        /// Status 
        /// </summary>
        public Status Status { get; set; }

        /// <summary>
        /// CreateDateUtc 
        /// </summary>
        public DateTime CreateDateUtc { get; set; }

        /// <summary>
        /// LastModifiedUtc 
        /// </summary>
        public DateTime LastModifiedUtc { get; set; }
        
        // ++ ENG-89
        /// <summary>
        /// BillingCalendarRunStatus
        /// </summary>
        public BillingCalendarRunStatusEntity BillingCalendarRunStatus { get; set; }
        // --
        /// <summary>
        /// Item State
        /// </summary>
        public ItemStatusOptions ItemState { get; set; }
        /// <summary>
        /// WorkflowStartDate
        /// </summary>
        public DateTime? WorkflowStartDate { get; set; }

        /// <summary>
        /// WorkflowCutOfDate
        /// </summary>
        public DateTime? WorkflowCutOfDate { get; set; }
    }
}
