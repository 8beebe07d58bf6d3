/*
 * Holds data-recovery readings, page counts and percentages as doubles, plus flags choosing which
 * kinds of data take part; the empty constructor sets nothing, so numbers start at 0, flags at
 * false and RecoveryTarget at its enum's zero value.
 */
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.DM
{
    using System;
    public class DataRecoveryEntity : BaseEntity
    {
        public DataRecoveryEntity()
        {

        }

        public Double MeterReadingData { get; set; }
        public Double AbacusReadingData { get; set; }
        public Double RecoveryReadingData { get; set; }
        public Double AbacusPageCount { get; set; }
        public Double AbacusPercentageValue { get; set; }
        public Double RecoveryPercentageValue { get; set; }
        public RecoveryTarget RecoveryTarget { get; set; }
        public bool IsJobData { get; set; }
        public bool IsQuantityData { get; set; }
        public bool IsPricingData { get; set; }
        public bool IsBillingData { get; set; }
        public bool IsKeepBillingData { get; set; }
        public bool IsPushBillingData { get; set; }
    }
}
