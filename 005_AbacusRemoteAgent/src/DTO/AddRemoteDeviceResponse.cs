/*
 * Reply to an add-device request: a success flag, a message, and the device id, which is a
 * nullable Guid and so may be absent.
 */
using System;
using System.Xml.Serialization;

namespace Abacus.RemoteAgent.DTO
{

    [Serializable]
    [XmlType("addremotedeviceresponse")]
    public class AddRemoteDeviceResponse
    {
        [XmlElement("status")]
        public bool Status { get; set; }

        [XmlElement("message")]
        public string Message { get; set; }

        [XmlElement("deviceid")]
        public Guid? DeviceID { get; set; }

        public AddRemoteDeviceResponse()
        {
        }
    }
}
