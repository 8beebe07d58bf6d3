/*
 * XML-serializable request body holding a device name and a user name, read from a request
 * element.
 */
using System;
using System.Xml.Serialization;

namespace DalvoZa.Popup.Service.TrackingRQM
{
    [Serializable]
    [XmlType("request")]
    public class TrackPostPrintRequest
    {
        [XmlElement("devicename")]
        public string DeviceName { get; set; }

        [XmlElement("username")]
        public string UserName { get; set; }
    }
}
