/*
 * Request carrying one device name under the generic XML type name request.
 */
using System;
using System.Xml.Serialization;

namespace Abacus.RemoteAgent.DTO
{
    [Serializable]
    [XmlType("request")]
    public class TrackPostPrintRequest
    {
        [XmlElement("devicename")]
        public string DeviceName { get; set; }
    }
}
