/*
 * Serializable body posted to the progress API: a request id, a status code and an optional
 * printer.
 */
using System;

namespace DalvoZa.PrinterDiscoveryLite.Models
{
    [Serializable]
    public class DiscoveryProgressRequest
    {
        public string RequestID { get; set; }

        /// <summary>
        /// The manager sets 1 for each newly found printer and 2 for the final completion post.
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// Null in the completion post, which carries no printer.
        /// </summary>
        public DiscoveredPrinterInformation PrinterInfo { get; set; }
    }
}
