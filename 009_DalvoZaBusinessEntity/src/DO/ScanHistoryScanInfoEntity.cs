using System;

namespace DalvoZa.Business.Entity.DO
{
    /// <summary>
    /// Represents a Scan History Scan Information entity object.
    /// </summary>
    [Serializable]
    public class ScanHistoryScanInfoEntity
    {
        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        /// <value>
        /// The name of the file.
        /// </value>
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the mellatia information.
        /// </summary>
        /// <value>
        /// The mellatia information.
        /// </value>
        public MellaTiaInfoEntity MellatiaInfo { get; set; }
    }
}
