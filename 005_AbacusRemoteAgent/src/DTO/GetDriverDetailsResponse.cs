/*
 * Wraps a single DriverDetails object under a driverdetails element; when the element is absent
 * the property stays null after deserialization.
 */
using System;
using System.Xml.Serialization;

namespace Abacus.RemoteAgent.DTO
{
    [Serializable]
    [XmlType("getdriverdetailsresponse")]
    public class GetDriverDetailsResponse
    {
        [XmlElement("driverdetails")]
        public DriverDetails DriverDetails { get; set; }

        public GetDriverDetailsResponse()
        {
        }
    }
}
