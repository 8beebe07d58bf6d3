using System;

namespace DalvoZa.Business.Entity.DO
{
    /// <summary>
    /// Represents a Scan To Desk Configuration Entity.
    /// </summary>
    [Serializable]
    public class SacnToDeskConfigurationEntity
    {
        /// <summary>
        /// Gets or sets a value indicating whether Scan_Email.
        /// </summary>
        /// <value>
        ///   <c>true</c> if scan_email; otherwise, <c>false</c>.
        /// </value>
        public bool Scan_Email { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Scan_Network.
        /// </summary>
        /// <value>
        ///   <c>true</c> if scan_network; otherwise, <c>false</c>.
        /// </value>
        public bool Scan_Network { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Scan_Mellatia.
        /// </summary>
        /// <value>
        ///   <c>true</c> if scan_mellatia; otherwise, <c>false</c>.
        /// </value>
        public bool Scan_Mellatia { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Scan_Mellatia_Projects.
        /// </summary>
        /// <value>
        ///   <c>true</c> if scan_mellatia_projects; otherwise, <c>false</c>.
        /// </value>
        public bool Scan_Mellatia_Projects { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Scan_Mellatia_FNA.
        /// </summary>
        /// <value>
        ///   <c>true</c> if scan_mellatia_FNA; otherwise, <c>false</c>.
        /// </value>
        public bool Scan_Mellatia_FNA { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether[used server name for communication].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [used server name for communication]; otherwise, <c>false</c>.
        /// </value>
        public bool UsedServerNameForCommunication { get; set; }

        /// <summary>
        /// Gets or sets the AdditionalData.
        /// </summary>
        /// <value>
        /// The AdditionalData.
        /// </value>
        public string AdditionalData { get; set; }
    }
}
