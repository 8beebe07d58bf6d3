/*
 * Zone reply carrying a flat list of ZoneDetails plus a status flag and a message; each zone can
 * link to a parent through the nullable ParentZoneId.
 */
using DalvoZa.Common;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Abacus.RemoteAgent.DTO
{
    [Serializable]
    [XmlType("getzonedetailsresponse")]
    public class GetZoneDetailsResponse
    {
        /// <summary>
        /// Each zone is a repeated zonedetails element directly in the response, with no wrapping
        /// list element.
        /// </summary>
        [XmlElement("zonedetails")]
        public List<ZoneDetails> ZoneDetails { get; set; }

        [XmlElement("status")]
        public bool Status { get; set; }

        [XmlElement("message")]
        public string Message { get; set; }
        public GetZoneDetailsResponse()
        {
        }
    }

    [Serializable]
    [XmlType("zonedetails")]
    public class ZoneDetails
    {
        [XmlElement("zoneid")]
        public Guid ZoneID { get; set; }

        [XmlElement("parentzoneid")]
        public Guid? ParentZoneId { get; set; }

        [XmlElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// Reads and writes the element named typr exactly as spelled.
        /// </summary>
        [XmlElement("typr")]
        public ZoneType Type { get; set; }

        [XmlElement("controlvalue")]
        public string ControlValue { get; set; }
    }
}
