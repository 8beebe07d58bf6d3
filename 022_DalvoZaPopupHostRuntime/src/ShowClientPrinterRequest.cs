/*
 * XML-serializable request describing a client: machine name, IP address, user name, agent version
 * and OS details, each written as a lowercase element of the showclientprintersrequest XML type.
 */
#nullable disable
using System;
using System.Security.Principal;
using System.Xml.Serialization;
using DalvoZa.Common;

namespace DalvoZa.Popup.Host.Runtime
{
    [Serializable]
    [XmlType("showclientprintersrequest")]
    public class ShowClientPrinterRequest
    {
        [XmlElement("machinename")]
        public string MachineName { get; set; }

        [XmlElement("ipaddress")]
        public string IpAddress { get; set; }

        [XmlElement("username")]
        public string UserName { get; set; }

        [XmlElement("agentversion")]
        public string AgentVersion { get; set; }

        [XmlElement("osinfo")]
        public OSInfoDetails OsInfo { get; set; }
    }
}
