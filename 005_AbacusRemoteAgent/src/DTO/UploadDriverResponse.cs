/*
 * Upload reply with a MultipartFileStatus, a message, and the driver id as a string, unlike the
 * Guid driver ids in the other messages.
 */
using DalvoZa.Common;
using System;
using System.Xml.Serialization;

namespace Abacus.RemoteAgent.DTO
{
    [Serializable]
    [XmlType("uploaddriverresponse")]
    public class UploadDriverResponse
    {
        [XmlElement("status")]
        public MultipartFileStatus Status { get; set; }

        [XmlElement("driverid")]
        public string DriverId { get; set; }

        [XmlElement("message")]
        public string Message { get; set; }

        public UploadDriverResponse()
        {
        }
    }
}
