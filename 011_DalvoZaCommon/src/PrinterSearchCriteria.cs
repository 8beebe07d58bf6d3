using System;

namespace DalvoZa.Common
{
	[Serializable]
    public class PrinterSearchCriteria
	{
        #region Public Members

        /// <summary>
        /// The scope of the search
        /// </summary>
        public PrinterScopeType Scope { get; set; }

        /// <summary>
        /// Interface type used for the search
        /// </summary>
        public PrinterInterfaceType Interface { get; set; }

        /// <summary>
        /// IP address or queue name of the printer
        /// </summary>
        public string IPAddressOrQueueName { get; set; }

        #endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public PrinterSearchCriteria()
		{
			// Defaults make a new search a network search over SNMP unless the caller changes
			// them.
			this.Scope = PrinterScopeType.Network;
			this.Interface = PrinterInterfaceType.Snmp;
			// Empty, not null, so callers can read the target without a null check before one is
			// set.
			this.IPAddressOrQueueName = string.Empty;
		}
	}
}
