/*
 * Bundles everything for one device package: the device record, its driver and profile, repository
 * server settings, and two device cache version strings, one under each auto-deploy element.
 */
using System;
using System.Xml.Serialization;

namespace Abacus.RemoteAgent.DTO
{
    [Serializable]
    [XmlType("remotedevicepackagedetailsresponse")]
    public class RemoteDevicePackageDetailsResponse
    {
        /// <summary>
        /// The element name deviceinfo matches RqmDeviceInfo's own XmlType.
        /// </summary>
        [XmlElement("deviceinfo")]
        public RqmDeviceInfo DeviceInfo { get; set; }

        [XmlElement("driverinfo")]
        public DriverDetails DriverInfo { get; set; }

        [XmlElement("profileinfo")]
        public ProfileDetails ProfileInfo { get; set; }

        [XmlElement("repositoryserver")]
        public RepositoryServer RepositoryServer { get; set; }

        [XmlElement("devicecacheversionautodeployon")]
        public string DeviceCacheVersionAutoDeployOn { get; set; }

        [XmlElement("devicecacheversionautodeployoff")]
        public string DeviceCacheVersionAutoDeployOff { get; set; }

        public RemoteDevicePackageDetailsResponse()
        {
        }
    }
}
