using System;

namespace DalvoZa.Business.Entity.DM
{
    /// <summary>
    /// Equipment timing audit details.
    /// </summary>
    [Serializable]
    public class EquipmentTimingAuditDetails
    {
        #region EquipmentTimingAuditDetails Entity Constructor
        /// <summary>
        /// Empty constructor for EquipmentTimingAuditDetailsEntity
        /// </summary>
        public EquipmentTimingAuditDetails()
        {
        }
        #endregion

        /// <summary>
        /// Gets or Sets the equipment
        /// </summary>
        public EquipmentEntity Equipment { get; set; }

        /// <summary>
        /// Gets or Sets the PrinterActualTiming
        /// </summary>
        public DateTime? PrinterActualTiming { get; set; }

        /// <summary>
        /// Gets or Sets the PrinterTimeInServerZone
        /// </summary>
        public DateTime? PrinterTimeInServerZone { get; set; }

        /// <summary>
        /// Gets or Sets the ServerActualTiming
        /// </summary>
        public DateTime? ServerActualTiming { get; set; }

        /// <summary>
        /// Gets or Sets the TimeDifference
        /// </summary>
        public double TimeDifference { get; set; }
    }
}
