/*
 * Plain data holders for discovery results, each with a text dump through ToString.
 * DiscoveryStatus holds private printer counts and a printer list, and can only report them as
 * text. ProbeResponse and ProbeMetaData describe one reply to a probe and the device description
 * metadata attached to it. Every constructor sets the strings to empty and the lists to new
 * instances, so ToString can format them without null checks. The one exception is
 * ProbeResponse.BaseUri, which starts as null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DalvoZa.PrinterDiscoveryLite.Models
{
    /// <summary>
    /// Holds counts and a list that are private and set only in the constructor, so an instance can
    /// only be read through ToString.
    /// </summary>
    public class DiscoveryStatus
    {
        #region Properties 

        /// <summary>
        /// Private auto-properties, so nothing outside this class can change them.
        /// </summary>
        private int TotalPrintersCount { get; set; }
        private int IppPrintersCount { get; set; }
        private int WsdPrintersCount { get; set; }
        private List<DiscoveredPrinterInformation> PrinterInfoList { get; set; }
        #endregion

        #region Constructor

        public DiscoveryStatus()
        {
            this.TotalPrintersCount = 0;
            this.IppPrintersCount = 0;
            this.WsdPrintersCount = 0;
            this.PrinterInfoList = new List<DiscoveredPrinterInformation>();
        }
        #endregion

        #region Methods

        #region Public Methods
        /// <summary>
        /// Builds a header, then total, IPP and WSD counts, and then a list of printers only when
        /// the list is non-empty. With an empty list, the output ends after the counts.
        /// </summary>
        public override string ToString()
        {
            StringBuilder success = new StringBuilder();
            success.Append(string.Format("Printer Discovery Status:{0}", Environment.NewLine));
            success.Append(string.Format("Total Printers Count: {0}{1}", TotalPrintersCount, Environment.NewLine));
            success.Append(string.Format("Ipp Printers Count: {0}{1}", IppPrintersCount, Environment.NewLine));
            // The repeated {1} adds an extra line break, which leaves a blank line between the
            // counts and the printer list.
            success.Append(string.Format("Wsd Printers Count: {0}{1}{1}", WsdPrintersCount, Environment.NewLine));
            if (PrinterInfoList != null && PrinterInfoList.Count > 0)
            {
                success.Append(string.Format("Discovered Printer List:{0}", Environment.NewLine));
                foreach (DiscoveredPrinterInformation printerInfo in PrinterInfoList)
                {
                    // Each printer takes one tab-separated line: address or queue, name or model,
                    // and interface type.
                    success.Append(string.Format("IP Address: {0}\tName/Model: {1}\tInterface Type: {2}{3}", printerInfo.IPAddressOrQueueName, printerInfo.NameOrModel, printerInfo.InterfaceType, Environment.NewLine));
                }
            }
            return success.ToString();
        }
        #endregion
        #endregion
    }
    /// <summary>
    ///  Class created to encapsulate printer description data
    /// returned by GetPrinterMetaDataResponse
    /// </summary>
    public class ProbeMetaData
    {
        public string VendorOrManufacturer { get; set; }
        public string NameOrModel { get; set; }
        public string Description { get; set; }
        public string DisplayName { get; set; }
        /// <summary>
        /// Every field starts empty, so ProbeResponse.ToString can print the metadata of a new
        /// response without a null check.
        /// </summary>
        public ProbeMetaData()
        {
            VendorOrManufacturer = string.Empty;
            NameOrModel = string.Empty;
            Description = string.Empty;
            DisplayName = string.Empty;
        }
    }

    /// <summary>
    ///  Class created to encapsulate printer description data
    /// returned by ProbeMatch message
    /// </summary>
    public class ProbeResponse
    {
        /// <summary>
        /// Starts as null, and ToString dereferences it, so BaseUri must be set before ToString is
        /// called.
        /// </summary>
        public Uri BaseUri { get; set; }
        /// <summary>
        /// value set to MessageID of the ProbMessage sent to find this response
        /// </summary>
        public string RelatesTo { get; set; }
        /// <summary>
        /// MessageID of the ResponseMessage
        /// </summary>
        public string MessageID { get; set; }
        /// <summary>
        /// endpoint reference as the value of the wsa:address element.
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// Kept as text exactly as received and never parsed.
        /// </summary>
        public string MetaDataVersion { get; set; }
        /// <summary>
        /// device sets value with the Types set in the device
        /// </summary>
        public List<string> ProbeTypes { get; set; }
        /// <summary>
        /// Printed under the label "ActionUrls" in ToString.
        /// </summary>
        public List<string> DeviceUrls { get; set; }
        public ProbeMetaData MetaDataInfo { get; set; }
        /// <summary>
        /// Every member except BaseUri gets a non-null default, including a fresh ProbeMetaData, so
        /// nested fields can be read at once.
        /// </summary>
        public ProbeResponse()
        {
            BaseUri = null;
            RelatesTo = string.Empty;
            MessageID = string.Empty;
            Address = string.Empty;
            MetaDataVersion = string.Empty;
            ProbeTypes = new List<string>();
            DeviceUrls = new List<string>();
            MetaDataInfo = new ProbeMetaData();
        }
        /// <summary>
        /// Writes one "Name: value" line for each field. The lists are joined with '|', so
        /// ProbeTypes ["a", "b"] prints as "ProbeTypes: a|b".
        /// </summary>
        public override string ToString()
        {
            string printerInfo = string.Empty + string.Format("BaseUri: {0}{1}", BaseUri.ToString(), Environment.NewLine) +
                      string.Format("RelatesTo: {0}{1}", RelatesTo, Environment.NewLine) +
                      string.Format("MessageID: {0}{1}", MessageID, Environment.NewLine) +
                      string.Format("Address: {0}{1}", Address, Environment.NewLine) +
                      string.Format("MetaDataVersion: {0}{1}", MetaDataVersion, Environment.NewLine) +
                      string.Format("ProbeTypes: {0}{1}", String.Join("|", ProbeTypes), Environment.NewLine) +
                      string.Format("ActionUrls: {0}{1}", String.Join("|", DeviceUrls), Environment.NewLine) +
                      string.Format("VendorOrManufacturer: {0}{1}", MetaDataInfo.VendorOrManufacturer, Environment.NewLine) +
                      string.Format("NameOrModel: {0}{1}", MetaDataInfo.NameOrModel, Environment.NewLine) +
                      string.Format("Description: {0}{1}", MetaDataInfo.Description, Environment.NewLine) +
                      string.Format("DisplayName: {0}{1}", MetaDataInfo.DisplayName, Environment.NewLine);
            return printerInfo;
        }
    }
}
