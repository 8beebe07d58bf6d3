/*
 * Agent's request for its configuration, describing the user, machine, OS, FQDN and subnet. It
 * also carries a cache version and a server signature, the same kinds of values that
 * RemoteConfigurationResponse returns.
 */
using DalvoZa.Common;
using System;
using System.Xml.Serialization;

namespace Abacus.RemoteAgent.DTO
{
    [Serializable]
    [XmlType("getremoteconfigurationrequest")]
    public class RemoteConfigurationRequest
    {
        [XmlElement("username")]
        public string UserName { get; set; }

        [XmlElement("machinename")]
        public string MachineName { get; set; }

        [XmlElement("machineip")]
        public string MachineIP { get; set; }

        [XmlElement("osinfo")]
        public OSInfoDetails OsInfo { get; set; }

        [XmlElement("userfqdn")]
        public string UserFqdn { get; set; }

        [XmlElement("subnet")]
        public string SubNet { get; set; }

        [XmlElement("existingrqcacheversion")]
        public string ExistingRqCacheVersion { get; set; }

        [XmlElement("serversignature")]
        public string ServerSignature { get; set; }

        /// <summary>
        /// A bool, so it is always written, as true or false.
        /// </summary>
        [XmlElement("needhierarchy")]
        public bool NeedHierarchy { get; set; }
        public RemoteConfigurationRequest()
        {
        }
    }
}
