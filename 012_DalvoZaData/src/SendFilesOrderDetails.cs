using System;
using System.Xml.Serialization;

namespace DalvoZa.Data
{
    /// <summary>
    /// Send-files order message; user, status, order ID and type are attributes, while the details,
    /// the activity dump and the error are child elements.
    /// </summary>
    public class SendFilesOrderDetails
    {
        //user id
        [XmlAttribute("user")]
        public string User { get; set; }
        //status
        [XmlAttribute("status")]
        public bool Status { get; set; }

        //order id
        [XmlAttribute("orderid")]
        public string OrerId { get; set; }

        //xml content
        [XmlElement("orderdetails")]
        public string OrderDetails { get; set; }

        //order type exmple billinglog activitydump
        [XmlAttribute("type")]
        public string Type { get; set; }

        //xml document activity object
        [XmlElement("activitydump")]
        public ActivityDispatchList Activity { get; set; }

        [XmlElement("error")]
        public string Error { get; set; }
    }
}
