namespace DalvoZa.DataCache
{
    /// <summary>
    /// Represents a Billing type.
    /// </summary>
    public class BillingTypeCode : IDeepCloneable<BillingTypeCode>
    {
        /// <summary>
        /// A public parameterless constructor is kept for use with object initializers.
        /// </summary>
        public BillingTypeCode() { }
        /// <summary>
        /// This is the ID of the billing code.
        /// </summary>
        public string BillingTypeID { get; set; }
        /// <summary>
        /// This represents the name of the billing code.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// This represents the description of the billing code.
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// This represents whether the billing code
        /// is Billable or not.
        /// </summary>
        public bool IsBillable { get; set; }

        #region IDeepCloneable<BillingCode> Members
        /// <summary>
        /// This method clones the BillingTypeCode
        /// </summary>
        /// <returns>Cloned object</returns>
        public BillingTypeCode Clone()
        {
            // Every member is a string or a bool, so this member-by-member copy is already a full
            // deep copy.
            return new BillingTypeCode()
            {
                BillingTypeID = this.BillingTypeID,
                Name = this.Name,
                Description = this.Description,
                IsBillable = this.IsBillable,
            };
        }
        /// <summary>
        /// This method returns the cloned object for the BillingTypeCode.
        /// </summary>
        /// <returns>cloned object.</returns>
        object IDeepCloneable.Clone()
        {
            return Clone();
        }
        #endregion
    }
}
