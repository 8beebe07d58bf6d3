using System;


namespace DalvoZa.Business.Entity.BM
{
    /// <summary>
    /// Entity class for table dbo.BillingFieldValuesBillingLimits
    /// </summary>
    [Serializable]
    public class BillingFieldValuesBillingLimitsEntity : BaseEntity
    {
        #region Constructors

        /// <summary>
        /// Constructor method
        /// </summary>
        public BillingFieldValuesBillingLimitsEntity()
        {
            //Do nothing
        }

        /// <summary>
        /// Constructor method
        /// </summary>
        public BillingFieldValuesBillingLimitsEntity(Guid fieldValueID, Int32 totalPrintsLimit, Int32 totalColorPrintsLimit, Double totalCostLimit, Int32 totalSQFTLimit)
            : this()
        {
            // No check is made on the limits here; zero or negative values are stored as given.
            this.FieldValueID = fieldValueID;
            this.TotalPrintsLimit = totalPrintsLimit;
            this.TotalColorPrintsLimit = totalColorPrintsLimit;
            // TotalCostLimit is the only Double limit; the print, colour and square-foot limits
            // are Int32, so fractional values for those have no place here.
            this.TotalCostLimit = totalCostLimit;
            this.TotalSQFTLimit = totalSQFTLimit;
        }

        #endregion Constructors

        /// <summary>
        /// FieldValueID 
        /// </summary>
        public Guid FieldValueID { get; set; }
        
        /// <summary>
        /// TotalPrintsLimit 
        /// </summary>
        public Int32 TotalPrintsLimit { get; set; }

        /// <summary>
        /// TotalColorPrintsLimit 
        /// </summary>
        public Int32 TotalColorPrintsLimit { get; set; }

        /// <summary>
        /// TotalCostLimit 
        /// </summary>
        public Double TotalCostLimit { get; set; }

        /// <summary>
        /// TotalSQFTLimit 
        /// </summary>
        public Int32 TotalSQFTLimit { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        public byte Status { get; set; }
    }
}
