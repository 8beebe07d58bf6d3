namespace DalvoZa.PrinterDiscoveryLite.Models
{
    /// <summary>
    /// Printer discovery progress event handler.
    /// </summary>
    public delegate void DiscoveryProgressEventHandler(object source, DiscoveryProgressEventArgs e);
}
