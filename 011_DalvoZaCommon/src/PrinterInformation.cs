using System;
using System.Runtime.InteropServices;

namespace DalvoZa.Common
{
	/// <summary>
	/// Marked serializable so instances can be copied or stored whole; any field added here must
	/// itself be serializable.
	/// </summary>
	[Serializable]
    public class PrinterInformation
    {
        #region Public Members

        /// <summary>
        /// The interface type of the printer
        /// </summary>
        public PrinterInterfaceType InterfaceType { get; set; }

        /// <summary>
        /// Vendor name of the printer
        /// </summary>
        public string VendorOrManufacturer { get; set; }

        /// <summary>
        /// IP address or queue name of the printer
        /// </summary>
        public string IPAddressOrQueueName { get; set; }

        /// <summary>
        /// Model name or number of the printer
        /// </summary>
        public string NameOrModel { get; set; }

        /// <summary>
        /// Description of the printer
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Display name of the printer
        /// </summary>
        public string DisplayName { get; set; }
        
        /// <summary>
        /// Printer URL
        /// </summary>
        public string PrinterUrl { get; set; }
        
        /// <summary>
        /// Printer port
        /// </summary>
        public string PrinterPort { get; set; }

        /// <summary>
        /// Printer languages
        /// </summary>
        public string PrinterLanguages { get; set; }

        /// <summary>
        /// Held as text rather than bool, so callers must parse it and an unset value stays null
        /// instead of false.
        /// </summary>
        public string IsV4Driver { get; set; }

        /// <summary>
        /// Text like the V4 flag above; null means the driver kind was not reported.
        /// </summary>
        public string IsXpsDriver { get; set; }

        /// <summary>
        /// Left null unless a discovery step fills it; nothing here checks its format.
        /// </summary>
        public string PrinterUUID { get; set; }
        #endregion
    }
}
