using System;

namespace DalvoZa.Business.Entity.DM
{
    /// <summary>
    /// Equipment meter read details.
    /// </summary>
    [Serializable]
    public class EquipmentMeterReadDetails
    {
        #region EquipmentMeterReadsDetails Entity Constructor
        /// <summary>
        /// Empty constructor for EquipmentMeterReadDetailsEntity
        /// </summary>
        public EquipmentMeterReadDetails()
        {
        }
        #endregion

        /// <summary>
        /// Gets or Sets the equipment
        /// </summary>
        public EquipmentEntity Equipment { get; set; }

        /// <summary>
        /// Gets or Sets the MeterStartDate
        /// </summary>
        public DateTime MeterStartDate { get; set; }

        /// <summary>
        /// Gets or Sets the MeterEndDate
        /// </summary>
        public DateTime MeterEndDate { get; set; }

        /// <summary>
        /// Gets or Sets the MeterTotal
        /// </summary>
        public double MeterTotal { get; set; }

        /// <summary>
        /// Gets or Sets the AbacusTotal
        /// </summary>
        public double AbacusTotal { get; set; }

        /// <summary>
        /// Gets or Sets the MeterAccuracy
        /// </summary>
        public double MeterAccuracy { get; set; }

        /// <summary>
        /// Gets or Sets the MeterStartReading
        /// </summary>
        public double? MeterStartReading { get; set; }

        /// <summary>
        /// Gets or Sets the MeterEndReading
        /// </summary>
        public double? MeterEndReading { get; set; }

        /// <summary>
        /// Gets or Sets the MeterReadingAccuracyType
        /// </summary>
        public Common.MeterReadingAccuracyType MeterReadingAccuracyType { get; set; }

        /// <summary>
        /// Gets or Sets the AbacusErrors
        /// </summary>
        public string AbacusErrors { get; set; }

        /// <summary>
        /// Gets or Sets the MeterErrors
        /// </summary>
        public string MeterErrors { get; set; }

        /// <summary>
        /// Gets or Sets the AbacusMeterErrors
        /// </summary>
        public string AbacusMeterErrors { get; set; }

        /// <summary>
        /// Get or Sets the EquipmentSettings
        /// </summary>
        public string  EquipmentSettings { get; set; }

        /// <summary>
        /// Gets or Sets the Ignore flag
        /// </summary>
        public bool Ignore { get; set; }
    }
}
