namespace DalvoZa.Common
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Defines import sub types
    /// </summary>
    [Serializable]
    public enum ImportType
    {
        /// <summary>
        /// Default
        /// </summary>
        None = 0,

        /// <summary>
        /// Update existing
        /// </summary>
        UpdateExisting = 2,

        /// <summary>
        /// Sync
        /// </summary>
        Sync = 4,

        /// <summary>
        /// Save to file
        /// </summary>
        SaveToFile = 6
    }
}
