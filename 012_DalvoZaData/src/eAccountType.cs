namespace DalvoZa.Data
{
    /// <summary>
    /// 
    /// This list describes various customer/users type available in system
    /// </summary>
    public enum eAccountType
    {
        /// <summary>
        /// Zero is None, the value of an unset field.
        /// </summary>
        ARCCorporate = 1,
        ARCReseller = 2,
        DalvoZaCustomer = 3,

        None = 0

    }
}
