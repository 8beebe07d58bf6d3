/*
 * Driver profile data, with title, color, page, duplex, resolution, orientation, comments and
 * reference all held as strings. It is keyed by DriverProfileId, tied to a driver by DriverId, and
 * nested as profileinfo in device and package messages.
 */
using DalvoZa.Common;
using System;
using System.Xml.Serialization;

namespace Abacus.RemoteAgent.DTO
{
    [Serializable]
    [XmlType("profiledetails")]
    public class ProfileDetails
    {
        [XmlElement("title")]
        public string Title { get; set; }

        [XmlElement("colorinfo")]
        public string ColorInfo { get; set; }

        [XmlElement("pageinfo")]
        public string PageInfo { get; set; }

        [XmlElement("duplexinfo")]
        public string DuplexInfo { get; set; }

        [XmlElement("resolutioninfo")]
        public string ResolutionInfo { get; set; }

        [XmlElement("driverprofileid")]
        public Guid DriverProfileId { get; set; }

        [XmlElement("driverid")]
        public Guid DriverId { get; set; }

        [XmlElement("comments")]
        public string Comments { get; set; }

        [XmlElement("profilereference")]
        public string ProfileReference { get; set; }

        [XmlElement("orientation")]
        public string Orientation { get; set; }

        /// <summary>
        /// Status is the enum from DalvoZa.Common, written by member name.
        /// </summary>
        [XmlElement("status")]
        public Status Status { get; set; }

        public ProfileDetails()
        {
        }
    }
}
