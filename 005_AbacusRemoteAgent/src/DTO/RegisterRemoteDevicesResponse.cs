/*
 * Registration reply holding only a success flag and a message, the same shape as
 * UnRegisterRemoteDevicesResponse.
 */
using System;
using System.Xml.Serialization;

namespace Abacus.RemoteAgent.DTO
{
    [Serializable]
    [XmlType("registerremotedevicesresponse")]
    public class RegisterRemoteDevicesResponse
    {
        [XmlElement("status")]
        public bool Status { get; set; }

        [XmlElement("message")]
        public string Message { get; set; }

        public RegisterRemoteDevicesResponse()
        {
        }
    }
}
