using System;
using System.Collections.Generic;

namespace DalvoZa.Business.Entity.DM
{
    /// <summary>
    /// Equipment meter read report.
    /// </summary>
    [Serializable]
    public class EquipmentMeterReadReport
    {
        #region EquipmentMeterReadsReport Entity Constructor
        /// <summary>
        /// Empty constructor for EquipmentMeterReadReportEntity
        /// </summary>
        public EquipmentMeterReadReport()
        {
        }
        #endregion

        /// <summary>
        /// Gets or Sets the EquipmentMeterReadsDetails
        /// </summary>
        public List<EquipmentMeterReadDetails> EquipmentMeterReadsDetails { get; set; }

        /// <summary>
        /// Gets or Sets the ActualStartDate
        /// </summary>
        public DateTime ActualStartDate { get; set; }

        /// <summary>
        /// Gets or Sets the ActualEndDate
        /// </summary>
        public DateTime ActualEndDate { get; set; }

        /// <summary>
        /// Gets or Sets the ReportMeterTotal
        /// </summary>
        public double ReportMeterTotal { get; set; }

        /// <summary>
        /// Gets or Sets the ReportAbacusTotal
        /// </summary>
        public double ReportAbacusTotal { get; set; }

        /// <summary>
        /// Gets or Sets the ReportMeterAccuracy
        /// </summary>
        public double ReportMeterAccuracy { get; set; }

        /// <summary>
        /// Gets or Sets the LargeFormatBadMeterTotal
        /// </summary>
        public double LargeFormatBadMeterTotal { get; set; }

        /// <summary>
        /// Gets or Sets the LargeFormatBadAbacusTotal
        /// </summary>
        public double LargeFormatBadAbacusTotal { get; set; }

        /// <summary>
        /// Gets or Sets the LargeFormatBadMeterAccuracy
        /// </summary>
        public double LargeFormatBadMeterAccuracy { get; set; }

        /// <summary>
        /// Gets or Sets the SmallFormatMeterTotal
        /// </summary>
        public double SmallFormatMeterTotal { get; set; }

        /// <summary>
        /// Gets or Sets the SmallFormatAbacusTotal
        /// </summary>
        public double SmallFormatAbacusTotal { get; set; }

        /// <summary>
        /// Gets or Sets the SmallFormatMeterAccuracy
        /// </summary>
        public double SmallFormatMeterAccuracy { get; set; }

        /// <summary>
        /// Gets or Sets the SmallFormatBadMeterTotal
        /// </summary>
        public double SmallFormatBadMeterTotal { get; set; }

        /// <summary>
        /// Gets or Sets the SmallFormatBadAbacusTotal
        /// </summary>
        public double SmallFormatBadAbacusTotal { get; set; }

        /// <summary>
        /// Gets or Sets the SmallFormatBadMeterAccuracy
        /// </summary>
        public double SmallFormatBadMeterAccuracy { get; set; }

        /// <summary>
        /// Gets or Sets the SmallFormatCount
        /// </summary>
        public int SmallFormatCount { get; set; }

        /// <summary>
        /// Gets or Sets the LargeFormatCount
        /// </summary>
        public int LargeFormatCount { get; set; }
    }
}
