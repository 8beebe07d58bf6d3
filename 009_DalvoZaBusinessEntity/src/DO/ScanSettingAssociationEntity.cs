using DalvoZa.Common;
using System;

namespace DalvoZa.Business.Entity.DO
{
    /// <summary>
    /// Scan Setting Association Entity
    /// </summary>
    public class ScanSettingAssociationEntity : BaseEntity
    {
        /// <summary>
        /// Scan Setting Association ID
        /// </summary>
        public Guid ScanSettingAssociationID { get; set; }

        /// <summary>
        /// Scan Setting ID
        /// </summary>
        public Guid ScanSettingID { get; set; }

        /// <summary>
        /// Target Type
        /// </summary>
        public ScanAccessTargetType TargetType { get; set; }

        /// <summary>
        /// Target ID
        /// </summary>
        public Guid ScanSettingTargetID { get; set; }

        /// <summary>
        /// Allow User To Change 
        /// </summary>
        public byte AllowUserToChange { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        public byte Status { get; set; }

        /// <summary>
        /// Record Created Date in UTC
        /// </summary>
        public DateTime CreatedDateUTC { get; set; }
    }
}
