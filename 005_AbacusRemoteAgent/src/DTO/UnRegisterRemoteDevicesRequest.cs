/*
 * Unregistration request that wraps the same RemoteDeviceDetails type as
 * RegisterRemoteDevicesRequest, so both send details of the same shape.
 */
using System;
using System.Xml.Serialization;

namespace Abacus.RemoteAgent.DTO
{
    [Serializable]
    [XmlType("unregisterremotedevicesrequest")]
    public class UnRegisterRemoteDevicesRequest
    {
        [XmlElement("remotedevicedetails")]
        public RemoteDeviceDetails RemoteDeviceDetails { get; set; }

        public UnRegisterRemoteDevicesRequest()
        {
        }
    }
}
