using DalvoZa.PrinterDiscoveryLite.Models;

namespace DalvoZa.PrinterDiscoveryLite.DiscoveryAgents
{
    /// <summary>
    /// Printer discovery agant interface.
    /// </summary>
    public interface IDiscoveryAgent
    {
        /// <summary>
        /// To start the printer discovery processes.
        /// </summary>
        void StartDiscovery();

        /// <summary>
        /// Event to communicate discovery progress.
        /// </summary>
        event DiscoveryProgressEventHandler OnDiscoveryTaskProgress;
    }
}
