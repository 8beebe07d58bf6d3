namespace DalvoZa.Common
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// InputDataType enum.
    /// </summary>
    [Serializable]
    public enum InputDataType
    {
        /// <summary>
        /// None.
        /// </summary>
        None = 0,
        /// <summary>
        /// String.
        /// </summary>
        String = 1,
        /// <summary>
        /// Integer.
        /// </summary>
        Int = 2,
        /// <summary>
        /// Datetime.
        /// </summary>
        Datetime = 3,
        /// <summary>
        /// Float
        /// </summary>
        Float = 4,
        /// <summary>
        /// Drop down item.
        /// </summary>
        DropdownItem = 5,
        AlphaNumeric = String
    }
}
