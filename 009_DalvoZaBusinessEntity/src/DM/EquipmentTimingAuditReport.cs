using System;
using System.Collections.Generic;

namespace DalvoZa.Business.Entity.DM
{
    /// <summary>
    /// Equipment timing audit report.
    /// </summary>
    [Serializable]
    public class EquipmentTimingAuditReport
    {
        #region EquipmentTimingAuditReport Entity Constructor
        /// <summary>
        /// Empty constructor for EquipmentTimingAuditReportEntity
        /// </summary>
        public EquipmentTimingAuditReport()
        {
        }
        #endregion

        /// <summary>
        /// Gets or Sets the EquipmentVarianceDetails
        /// </summary>
        public List<EquipmentTimingAuditDetails> EquipmentTimingAuditDetails { get; set; }
    }
}
