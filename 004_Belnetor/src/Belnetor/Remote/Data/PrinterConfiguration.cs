/*
 * PrinterConfiguration describes a printer to set up: its type, name, default flag, driver
 * settings, INF path and comments, plus a nested PrinterPortConfiguration with address, port type,
 * LPR byte counting and SNMP options. PrinterInstallationRequest bundles one printer, one driver
 * configuration and a user configuration under a request Guid.
 */
using DalvoZa.Common;
using System;

namespace Abacus.Remote.Data
{
    [Serializable]
    public class PrinterConfiguration
    {
        public PrinterTypeEnum Type { get; set; }
        public string PrinterName { get; set; }
        public bool IsDefaultPrinter { get; set; }
        public DriverArchitecture DriverArchitecture { get; set; }
        public DriverClass DriverClassType { get; set; }
        public string DriverName { get; set; }
        public string InfPath { get; set; }
        public string Comments { get; set; }
        public PrinterPortConfiguration PortConfiguration { get; set; }
    }
    
    public class PrinterPortConfiguration
    {
        public PortType PortType { get; set; }
        public string PrinterIPAddress { get; set; }
        /// <summary>
        /// Port details are free text here, while PrinterPortDetails keeps the port as an int, so
        /// converting between the two needs parsing.
        /// </summary>
        public string PortDetails { get; set; }
        public bool EnableLPRByteCounting { get; set; }
        public bool SNMPStatusEnabled { get; set; }
        public string SNMPCommunityName { get; set; }
        public int SNMPDeviceIndex { get; set; }
        public string DeviceCertificateRef { get; set; }
        public string CustomPortName {get;set; }
    }

    [Serializable]
    public class PrinterInstallationRequest
    {
        /// <summary>
        /// Defaults to Guid.Empty unless a caller assigns one; nothing here generates it.
        /// </summary>
        public Guid RequestId { get; set; }
        public PrinterConfiguration PrinterDetails { get; set; }
        public DriverConfiguration DriverDetails { get; set; }
        public UserConfiguration UserConfiguration { get; set; }
    }
}
