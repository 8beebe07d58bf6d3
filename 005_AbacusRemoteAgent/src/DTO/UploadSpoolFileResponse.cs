/*
 * Spool file upload reply holding just a MultipartFileStatus and a message, serialized as
 * uploadspoolfileresponse.
 */
using DalvoZa.Common;
using System;
using System.Xml.Serialization;

namespace Abacus.RemoteAgent.DTO
{
    [Serializable]
    [XmlType("uploadspoolfileresponse")]
    public class UploadSpoolFileResponse
    {
        [XmlElement("status")]
        public MultipartFileStatus Status { get; set; }

        [XmlElement("message")]
        public string Message { get; set; }
        public UploadSpoolFileResponse()
        {
        }
    }
}
