/*
 * Holds the run status of one billing module for a billing calendar. A BillingCalendarEntity
 * reaches it through its BillingCalendarRunStatus property. The parameterless constructor sets
 * nothing, so such an instance keeps default values: Guid.Empty for the ID, null for the calendar
 * link, DateTime.MinValue for both timestamps and each enum's default member. The seven-argument
 * constructor chains to it and then copies every argument into its property.
 */
using System;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.BM
{
    /// <summary>
    /// Entity class for table dbo.BillingCalenderRunStatus
    /// </summary>
    [Serializable]
    public class BillingCalendarRunStatusEntity : BaseEntity
    {
        #region Constructors

        /// <summary>
        /// Constructor method
        /// </summary>
        public BillingCalendarRunStatusEntity()
        {
            //Do nothing
        }

        /// <summary>
        /// Constructor method
        /// </summary>
        public BillingCalendarRunStatusEntity(Guid billingCalendarRunStatusID, Guid? billingCalenderID, BillingCalenderModuleType moduleID, Status status,
                                    BillingCalenderRunStatus moduleStatus, DateTime createDateUtc,
                                    DateTime lastModifiedUtc)
            : this()
        {
            this.BillingCalendarRunStatusID = billingCalendarRunStatusID;
            // The calendar ID is nullable, so a run status can be built with no calendar linked to
            // it.
            this.BillingCalendarID = billingCalenderID;
            // ModuleID holds a BillingCalenderModuleType enum value, not a Guid key.
            this.ModuleID = moduleID;
            this.Status = status;
            this.ModuleStatus = moduleStatus;
            // The constructor does not stamp the current time, so callers must pass both
            // timestamps themselves.
            this.CreateDateUtc = createDateUtc;
            this.LastModifiedUtc = lastModifiedUtc;
        }

        #endregion Constructors

        #region methods

        #endregion

        /// <summary>
        /// BillingCalendarRunStatusID 
        /// </summary>
        public Guid BillingCalendarRunStatusID { get; set; }

        /// <summary>
        /// BillingCalendarID 
        /// </summary>
        public Guid? BillingCalendarID { get; set; }

        /// <summary>
        /// ModuleID 
        /// </summary>
        public BillingCalenderModuleType ModuleID { get; set; }

        /// <summary>
        /// Status 
        /// </summary>
        public Status Status { get; set; }

        /// <summary>
        /// ModuleStatus 
        /// </summary>
        public BillingCalenderRunStatus ModuleStatus { get; set; }

        /// <summary>
        /// CreateDateUtc 
        /// </summary>
        public DateTime CreateDateUtc { get; set; }

        /// <summary>
        /// LastModifiedUtc 
        /// </summary>
        public DateTime LastModifiedUtc { get; set; }


    }
}
