/*
 * Unregistration reply with a success flag and a message; a missing status element reads as false.
 */
using System;
using System.Xml.Serialization;

namespace Abacus.RemoteAgent.DTO
{
    [Serializable]
    [XmlType("unregisterremotedevicesresponse")]
    public class UnRegisterRemoteDevicesResponse
    {

        [XmlElement("status")]
        public bool Status { get; set; }

        [XmlElement("message")]
        public string Message { get; set; }
        public UnRegisterRemoteDevicesResponse()
        {
        }

    }
}
