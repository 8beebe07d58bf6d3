/*
 * PrinterPortDetails records a port's address, number, queue and SNMP settings, with the protocol,
 * SNMP-enabled and double-spool flags held as ints. PrinterPropInfo holds printer capabilities as
 * strings.
 */
using System;
using System.Collections.Generic;

namespace Abacus.Remote.Data
{
    [Serializable]
    public class PrinterPortDetails
    {
        public string IPAddress { get; set; }
        public int PortNumber { get; set; }
        /// <summary>
        /// Plain ints rather than enums or bools, so any value is accepted without checking.
        /// </summary>
        public int Protocol { get; set; }
        public string SNMPCommunity { get; set; }
        public int SNMPEnabled { get; set; }
        public int SNMPIndex { get; set; }
        public string Queue { get; set; }
        public int DoubleSpool { get; set; }
    }

    [Serializable]
    public class PrinterPropInfo
    {
        public string SupportColor { get; set; }
        public string SupportDuplex { get; set; }
        public string SupportStaple { get; set; }
        public string Resolution { get; set; }
        public string AvilablePaperSize { get; set; }
    }
}
