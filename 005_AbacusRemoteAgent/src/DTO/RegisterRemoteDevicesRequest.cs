/*
 * Registration request wrapping a RemoteDeviceDetails: the user, machine name and IP, agent
 * version and a list of queues, each with a name and a type. UnRegisterRemoteDevicesRequest reuses
 * the same RemoteDeviceDetails.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Abacus.RemoteAgent.DTO
{
    [Serializable]
    [XmlType("registerremotedevicesrequest")]
    public class RegisterRemoteDevicesRequest
    {

        [XmlElement("remotedevicedetails")]
        public RemoteDeviceDetails RemoteDeviceDetails { get; set; }

        public RegisterRemoteDevicesRequest()
        {
        }
    }

    [Serializable]
    [XmlType("remotedevicedetails")]
    public class RemoteDeviceDetails
    {
        [XmlElement("username")]
        public string UserName { get; set; }

        [XmlElement("machinename")]
        public string MachineName { get; set; }

        [XmlElement("machineip")]
        public string MachineIP { get; set; }

        /// <summary>
        /// Flat list: each queue is a queuelist element inside remotedevicedetails, with no
        /// wrapper.
        /// </summary>
        [XmlElement("queuelist")]
        public List<QueueInfo> QueueList { get; set; }

        [XmlElement("agentversion")]
        public string AgentVersion { get; set; }

        public RemoteDeviceDetails()
        {
        }
    }

    [Serializable]
    [XmlType("queueinfo")]
    public class QueueInfo
    {
        [XmlElement("queuename")]
        public string QueueName { get; set; }

        /// <summary>
        /// Fully qualified enum type, written by member name.
        /// </summary>
        [XmlElement("queuetype")]
        public DalvoZa.Common.RQMPrinterType QueueType { get; set; }

        public QueueInfo()
        {
        }
    }
}
