/*
 * Defines two serializable records for per-user print limits. UserLimitsRunsEntity holds a user's
 * accumulated usage (print count, color print count, cost and square footage) with a status byte,
 * a run id and a modification time. UserLimits holds the matching caps for a user plus the limit
 * type. The usage and cap fields pair up by name, such as TotalPrints and TotalPrintsLimit, but
 * neither class compares them.
 */
#region Using Directives
using System;
using System.Xml.Serialization;
using DalvoZa.Common;
#endregion Using Directives

namespace DalvoZa.Business.Entity.CM
{
    [Serializable]
    public class UserLimitsRunsEntity : BaseEntity
    {
        #region "Constructors"
        public UserLimitsRunsEntity()
            : base()
        { }
        /// <summary>
        /// The full constructor leaves Status at zero and UserLimitsRunsID at Guid.Empty, so these
        /// must be set separately when they matter.
        /// </summary>
        public UserLimitsRunsEntity(Guid userID, 
            int totalPrints, int totalColorPrints, double cost, DateTime lastModifiedUtc, int totalSQFT)
            : this()
        {
            this.UserID = userID;
            this.TotalPrints = totalPrints;
            this.TotalColorPrints = totalColorPrints;
            this.Cost = cost;
            this.LastModifiedUtc = lastModifiedUtc;
            this.TotalSQFT = totalSQFT;
            
        }

        #endregion

        #region Properties

        public Guid UserID { get; set; }
        
        public int TotalPrints { get; set; }

        public int TotalColorPrints { get; set; }

        public double Cost { get; set; }

        public DateTime LastModifiedUtc { get; set; }

        public int TotalSQFT { get; set; }

        public byte Status
        {
            get;
            set;
        }
        public Guid UserLimitsRunsID { get; set; }
        #endregion
    }

    [Serializable]
    public class UserLimits : BaseEntity
    {
        public Guid UserID
        {
            get;
            set;
        }

        public int TotalPrintsLimit
        {
            get;
            set;
        }
        public int TotalColorPrintsLimit
        {
            get;
            set;
        }
        public double CostLimit 
        { 
            get; 
            set; 
        }
        public int TotalSQFTLimit
        {
            get;
            set;
        }

        public PrintingLimitType PrintingLimitType
        {
            get;
            set;
        }

    }
}
