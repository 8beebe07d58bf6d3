/*
 * Profile upload reply: a MultipartFileStatus, the profile id as a Guid, which is Guid.Empty when
 * the element is missing, and a message.
 */
using DalvoZa.Common;
using System;
using System.Xml.Serialization;

namespace Abacus.RemoteAgent.DTO
{
    [Serializable]
    [XmlType("uploadprofileresponse")]
    public class UploadProfileResponse
    {
        [XmlElement("status")]
        public MultipartFileStatus Status { get; set; }

        [XmlElement("driverprofileid")]
        public Guid DriverProfileId { get; set; }        

        [XmlElement("message")]
        public string Message { get; set; }
        public UploadProfileResponse()
        {
        }
    }
}
