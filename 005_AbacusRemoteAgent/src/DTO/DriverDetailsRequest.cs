/*
 * Request body carrying only the driver id, serialized under the getdriverdetailsrequest type
 * name.
 */
using System;
using System.Xml.Serialization;

namespace Abacus.RemoteAgent.DTO
{
    [Serializable]
    [XmlType("getdriverdetailsrequest")]
    public class DriverDetailsRequest
    {
        [XmlElement("driverid")]
        public Guid DriverId { get; set; }

        public DriverDetailsRequest()
        {
        }
    }
}
