/*
 * Asks for one device package by its id, sent together with the user name; devicepackageid is the
 * same element name that AvailableDevice uses.
 */
using System;
using System.Xml.Serialization;

namespace Abacus.RemoteAgent.DTO
{
    [Serializable]
    [XmlType("remotedevicepackagedetailsrequest")]
    public class RemoteDevicePackageDetailsRequest
    {
        [XmlElement("devicepackageid")]
        public Guid DevicePackageId { get; set; }

        [XmlElement("username")]
        public string UserName { get; set; }

        public RemoteDevicePackageDetailsRequest()
        {
        }
    }
}
