/*
 * XML response for a driver upload, carrying a MultipartFileStatus, the driver id and a message.
 */
using DalvoZa.Common;
using System;
using System.Xml.Serialization;

namespace Abacus.RemoteAgent.Lib.DTO
{
    [Serializable]
    [XmlType("uploaddriverresponse")]
    public class UploadDriverResponse
    {
        #region | Public Properties |

        [XmlElement("status")]
        public MultipartFileStatus Status { get; set; }

        /// <summary>
        /// Held as a string, unlike the Guid DriverId in the driver details DTOs.
        /// </summary>
        [XmlElement("driverid")]
        public string DriverId { get; set; }

        [XmlElement("message")]
        public string Message { get; set; }

        #endregion | Public Properties |
    }
}
