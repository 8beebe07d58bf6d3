/*
 * A mutable, serializable record of one discovered printer, filled by the discovery agents and
 * sent in progress requests. The constructor gives every property a non-null default, so readers
 * can use the strings and the language list without null checks. InterfaceType Unknown and
 * PrinterPort -1 mark a record that was never filled in.
 */
using System;
using System.Collections.Generic;
using DalvoZa.PrinterDiscoveryLite.Enums;

namespace DalvoZa.PrinterDiscoveryLite.Models
{
    [Serializable]
    public class DiscoveredPrinterInformation
    {
        public PrinterInterfaceType InterfaceType { get; set; }

        public string VendorOrManufacturer { get; set; }

        public string IPAddressOrQueueName { get; set; }

        public string NameOrModel { get; set; }

        public string Description { get; set; }

        public string DisplayName { get; set; }

        public string PrinterUrl { get; set; }

        public int PrinterPort { get; set; }

        public string PrinterUuid { get; set; }

        public List<string> PrinterLanguages { get; set; }

        public bool IsV4Driver { get; set; }

        public bool IsXpsDriver { get; set; }

        /// <summary>
        /// InterfaceType stays Unknown until an agent has parsed a complete response. The manager's
        /// event handlers use this to reject unfilled records, so keep it as the default.
        /// </summary>
        public DiscoveredPrinterInformation()
        {
            this.InterfaceType = PrinterInterfaceType.Unknown;
            this.VendorOrManufacturer = string.Empty;
            this.IPAddressOrQueueName = string.Empty;
            this.NameOrModel = string.Empty;
            this.Description = string.Empty;
            this.DisplayName = string.Empty;
            this.PrinterUrl = string.Empty;
            // -1 is the "no port" value. A filled IPP record always has a real port, read from its
            // URL.
            this.PrinterPort = -1;
            this.PrinterUuid = string.Empty;
            this.PrinterLanguages = new List<string>();
            this.IsV4Driver = false;
            this.IsXpsDriver = false;
        }
    }
}
