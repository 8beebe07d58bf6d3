/*
 * Holds one review record for an activity, linking a user and an activity by GUID to a billing
 * status, reviewer comments and a status. It is a plain data holder derived from BaseEntity:
 * callers either fill the properties one by one after the empty constructor or pass every value at
 * once to the full constructor.
 */
using System;
using DalvoZa.Common;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.TR
{
    public class ActivityReviewedEntity : BaseEntity
    {
        public ActivityReviewedEntity()
        { }
        /// <summary>
        /// Assigns each argument to the matching property. Chaining to this() runs the empty
        /// constructor first, which does nothing here. Both timestamps are nullable, so callers may
        /// pass null for a record with no create or modify time.
        /// </summary>
        public ActivityReviewedEntity(Guid activityReviewedID,Guid userID,Guid activityID,ActivityBillingStatus billingStatus,string reviewerComments,Status status,DateTime? createDateUtc,DateTime? lastModifiedUtc,bool syncReady):this()
        {
            this.ActivityReviewedID=activityReviewedID;
            this.UserID=userID;
            this.ActivityID=activityID;
            this.BillingStatus=billingStatus;
            this.ReviewerComments=reviewerComments;
            this.Status=status;
            this.CreateDateUtc=createDateUtc;
            this.LastModifiedUtc=lastModifiedUtc;
            this.SyncReady=syncReady;
        }

        public Guid ActivityReviewedID { get; set; }
        public Guid UserID { get; set; }
        public Guid ActivityID { get; set; }
        public ActivityBillingStatus BillingStatus { get; set; }
        public string ReviewerComments { get; set; }
        public Status Status { get; set; }
        public DateTime? CreateDateUtc { get; set; }
        public DateTime? LastModifiedUtc { get; set; }
        public bool SyncReady { get; set; }
    }
}
