/*
 * Configuration reply for the agent: cache and sync version strings with a flag, a server
 * signature, repository server settings and the list of available devices. The class is named
 * RemoteConfigurationResponse, while its XML type is getremoteconfigurationresponse.
 */
using DalvoZa.Common;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Abacus.RemoteAgent.DTO
{
    [Serializable]
    [XmlType("getremoteconfigurationresponse")]
    public class RemoteConfigurationResponse
    {
        [XmlElement("newrqcacheavailable")]
        public bool NewRqCacheAvailable { get; set; }

        [XmlElement("newrqcacheversion")]
        public string NewRqCacheVersion { get; set; }

        [XmlElement("newrqsyncversion")]
        public string NewRqSyncVersion { get; set; }

        [XmlElement("serversignature")]
        public string ServerSignature { get; set; }

        [XmlElement("repositoryserver")]
        public RepositoryServer RepositoryServer { get; set; }

        /// <summary>
        /// With XmlElement on the list, each device is a repeated availabledevices element directly
        /// inside the response, with no wrapper.
        /// </summary>
        [XmlElement("availabledevices")]
        public List<AvailableDevice> AvailableDevices { get; set; }

        public RemoteConfigurationResponse()
        {
        }
    }

    /// <summary>
    /// RepositoryServer maps to XML attributes rather than child elements, so all five values sit
    /// on one repositoryserver element; RemoteDevicePackageDetailsResponse reuses this type.
    /// </summary>
    [Serializable]
    [XmlType("repositoryserver")]
    public class RepositoryServer
    {
        [XmlAttribute("type")]
        public RepositoryServerTypes Type { get; set; }

        [XmlAttribute("path")]
        public string Path { get; set; }

        [XmlAttribute("username")]
        public string UserName { get; set; }

        [XmlAttribute("passkey")]
        public string PassKey { get; set; }

        /// <summary>
        /// An int, so a missing attribute reads as 0.
        /// </summary>
        [XmlAttribute("buffersize")]
        public int BufferSize { get; set; }

    }
}
