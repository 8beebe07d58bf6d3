/*
 * Same fields and element names as ProfileDetails, but serialized as a response under
 * getprofiledetailsresponse rather than as a nested object. The two classes are separate, so a
 * field added to one has to be repeated in the other to keep them in step.
 */
using DalvoZa.Common;
using System;
using System.Xml.Serialization;

namespace Abacus.RemoteAgent.DTO
{
    [Serializable]
    [XmlType("getprofiledetailsresponse")]
    public class ProfileDetailsResponse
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

        /// <summary>
        /// Guid fields read as Guid.Empty when their element is missing.
        /// </summary>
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

        [XmlElement("status")]
        public Status Status { get; set; }

        public ProfileDetailsResponse()
        {
        }
    }
}
