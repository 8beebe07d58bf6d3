/*
 * Holds one activity with its job, user, equipment and tracking source, plus eleven numbered
 * unmapped text slots. It is sealed, so it cannot be extended.
 */
using System;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.TR
{
    public sealed class UnmappedActivityEntity : BaseEntity
    {
        public Guid ActivityID { get; set; }

        [Trim]
        public string JobName { get; set; }

        /// <summary>
        /// The date is held two ways, as nullable ActivityDate and as text in ActivityDateStr.
        /// Nothing here keeps them in step, so code that sets one must also set the other if both
        /// are read.
        /// </summary>
        public DateTime? ActivityDate { get; set; }

        public string ActivityDateStr { get; set; }

        /// <summary>
        /// The creation time is text here, unlike the DateTime used in UnmappedValuesEntity.
        /// </summary>
        public string CreateDateUtc { get; set; }

        /// <summary>
        /// Gets or sets the user name
        /// </summary>
        [Trim]
        public string UserName { get; set; }

        public ServiceType ServiceType { get; set; }

        [Trim]
        public string Unmapped_1 { get; set; }

        [Trim]
        public string Unmapped_2 { get; set; }

        [Trim]
        public string Unmapped_3 { get; set; }

        [Trim]
        public string Unmapped_4 { get; set; }

        [Trim]
        public string Unmapped_5 { get; set; }

        [Trim]
        public string Unmapped_6 { get; set; }

        [Trim]
        public string Unmapped_7 { get; set; }

        [Trim]
        public string Unmapped_8 { get; set; }

        [Trim]
        public string Unmapped_9 { get; set; }

        [Trim]
        public string Unmapped_10 { get; set; }

        [Trim]
        public string Unmapped_11 { get; set; }

        [Trim]
        public string EquipmentName { get; set; }

        [Trim]
        public string TrackingSource { get; set; }
    }
}
