/*
 * Models a device cache as XML: version strings, a server signature, the last sync time and a list
 * of per-device entries. DeviceDataAction, which has no XML attributes, flags whether a named
 * device needs deleting or installing. The sync time is kept as raw text for XmlSerializer and
 * exposed as a DateTime through an [XmlIgnore] wrapper that parses it on every read and formats it
 * on every write.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Abacus.Remote.Data
{
    [Serializable]
    [XmlType("devicecacheconfig")]
    public class DeviceCacheConfig
    {
        [XmlElement("rqmcacheversion")]
        public string RQMCacheVersion { get; set; }

        [XmlElement("rqmdevicesyncversion")]
        public string RQMDeviceSyncVersion { get; set; }

        [XmlElement("serversignature")]
        public string ServerSignature { get; set; }

        /// <summary>
        /// Public because XmlSerializer only handles public members; it holds the text that
        /// RQMLastSyncTime converts.
        /// </summary>
        [XmlElement("rqmlastsynctime")]
        public string _xmlRQMLastSyncTime { get; set; }

        /// <summary>
        /// Null or empty text reads as DateTime.MinValue, and text that fails to parse reads as the
        /// current local time. Setting writes the yyyyMMddHHmmss form, so fractions of a second are
        /// lost on a round trip.
        /// </summary>
        [XmlIgnore]
        public DateTime RQMLastSyncTime {  get { return string.IsNullOrEmpty(_xmlRQMLastSyncTime) ? DateTime.MinValue : ParseDateValue(_xmlRQMLastSyncTime, "yyyyMMddHHmmss"); }
            set { _xmlRQMLastSyncTime = value.ToString("yyyyMMddHHmmss"); }
        }

        /// <summary>
        /// XmlElement on a list writes each DeviceCacheInfo as its own repeated devices element
        /// directly under the parent, with no wrapping element.
        /// </summary>
        [XmlElement("devices")]
        public List<DeviceCacheInfo> Devices { get; set; }

        private DateTime ParseDateValue(string dateString, string format)
        {
            DateTime result;
            try
            {
                // An exact format with the invariant culture accepts only the fourteen-digit form
                // with no separators; any other text lands in the catch.
                result = DateTime.ParseExact(dateString, format, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                result = DateTime.Now;
            }

            return result;
        }
    }

    [Serializable]
    [XmlType("devicecacheinfo")]
    public class DeviceCacheInfo 
    {
        [XmlElement("devicecacheversion")]
        public string DeviceCacheVersion { get; set; }

        [XmlElement("devicename")]
        public string DeviceName { get; set; }

        [XmlElement("drivername")]
        public string DriverName { get; set; }

        [XmlElement("driverid")]
        public string DriverID { get; set; }

        [XmlElement("driverreference")]
        public string DriverReference { get; set; }

        [XmlElement("profileid")]
        public string ProfileID { get; set; }

        [XmlElement("profilereference")]
        public string ProfileReference { get; set; }

        [XmlElement("autodeploy")]
        public bool AutoDeploy { get; set; }
    }

    public class DeviceDataAction
    {
        public string DeviceName { get; set; }
        public bool NeedToDelete { get; set; }
        public bool NeedToInstall { get; set; }
    }
}
