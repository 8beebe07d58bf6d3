using System;

namespace DalvoZa.Business.Entity.DO
{
    /// <summary>
    /// Represents the Scan To Desk Request Details Entity.
    /// </summary>
    [Serializable]
    public class ScanToDeskRequestDetailsInfoEntity
    {
        /// <summary>
        /// Gets or sets the MellatiaInfo.
        /// </summary>
        /// <value>
        /// The MellatiaInfo.
        /// </value>
        public MellaTiaInfoEntity MellatiaInfo { get; set; }
    }
}
