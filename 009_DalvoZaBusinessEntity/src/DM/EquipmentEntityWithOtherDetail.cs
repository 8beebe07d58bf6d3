using System;

namespace DalvoZa.Business.Entity.DM
{
    /// <summary>
    /// Builds the resulting DB record with all necessary equipment entity properties which required for the equipment related validation.
    /// </summary>
    [Serializable]
    public class EquipmentEntityWithOtherDetail
    {
        /// <summary>
        /// Gets or Sets the Equipment ID
        /// </summary>
        public Guid EquipmentID { get; set; }

        /// <summary>
        /// Gets or Sets the Equipment Billing name
        /// </summary>
        public string BillingName { get; set; }

        /// <summary>
        /// Gets or Sets the boolean value to check whether Enable Print validation or not
        /// </summary>
        public short EnablePrintValidation { get; set; }

        /// <summary>
        /// Gets or Sets the boolean value to check whether Enable PrintingRules or not
        /// </summary>
        public short EnablePrintingRules { get; set; }

        /// <summary>
        /// Gets or Sets the Equipment Group ID
        /// </summary>
        public Guid GroupID { get; set; }

        /// <summary>
        /// Gets or Sets the boolean value to check whether Compute COLOR+MONO Total or not
        /// </summary>
        public bool BWOnly { get; set; }
    }
}
