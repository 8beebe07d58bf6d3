using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DalvoZa.Data
{
    /// <summary>
    /// XML root that lists the print queues of a single print server.
    /// </summary>
    [Serializable]
    [XmlRoot("devices")]
    public class DevicePrintQueueList
    {
        //xml attribute that will hold print server name
        [XmlAttribute("PrintServerName")]
        public String PrintServerName { get; set; }

        /// <summary>
        /// holds a list of printers
        /// </summary>
        [XmlElement("device")]
        public List<DevicePrintQueue> device { get; set; }
    }
}
