using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;
using DalvoZa.Net;

namespace DalvoZa.Popup.Application.dalsarix
{
    /// <summary>
    /// The Upload Order Info with server
    /// </summary>
    public class UploadPrintOrderInfo
    {
        /// <summary>
        /// Set this value for each orders of this upload
        /// </summary>
        public int OrderID { get; set; }
        /// <summary>
        /// OrderStatusID
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public int OrderStatusID { get; set; }
        /// <summary>
        /// Desc for the OrderStatus
        /// </summary>
        public string OrderStatusDesc {get;set;}
        /// <summary>
        /// Uploaded items information
        /// </summary>
        public IEnumerable<UploadFeedItem> Items { get; set; }
        /// <summary>
        /// Recipients
        /// </summary>
        public IEnumerable<RecipientPrintOrderDownload> Recipients { get; set; }
        /// <summary>
        /// Vault details are kept on the client only and are excluded from both the JSON and the
        /// XML output.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public UploadVaultInfo[] Vaults { get; set; }
        /// <summary>
        /// The Error Info on failure for this item
        /// </summary>
        public ErrorInfo Error { get; set; }
    }

}
