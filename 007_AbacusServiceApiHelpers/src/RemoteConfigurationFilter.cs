/*
 * Serializable request for remote configuration whose XML form uses lower-case names: the type
 * serializes as getremoteconfigurationrequest and each property maps to an explicit element name.
 */
using System;
using System.Xml.Serialization;
using DalvoZa.Common;

namespace Abacus.ServiceApi.Helpers
{
    /// <summary>
    /// GetRemoteConfigurationRequest
    /// </summary>
    [Serializable()]
    [XmlType("getremoteconfigurationrequest")]
    public class RemoteConfigurationFilter : BaseFilter
    {
        public RemoteConfigurationFilter()
        {

        }
        /// <summary>
        /// Renaming any XmlElement changes the XML that is produced and read, so sender and
        /// receiver must use the same names.
        /// </summary>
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

    }
}
