/*
 * Event payload that carries one discovered printer from an agent to the manager.
 */
using System;

namespace DalvoZa.PrinterDiscoveryLite.Models
{
    public class DiscoveryProgressEventArgs : EventArgs
    {
        public DiscoveredPrinterInformation DiscoveredPrinterInfo { get; set; }
    }
}
