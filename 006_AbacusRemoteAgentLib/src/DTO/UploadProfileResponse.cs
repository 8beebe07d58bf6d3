/*
 * XML response for a profile upload, carrying a MultipartFileStatus, a driver profile Guid and a
 * message.
 */
using DalvoZa.Common;
using System;
using System.Xml.Serialization;

namespace Abacus.RemoteAgent.Lib.DTO
{
    [Serializable]
    [XmlType("uploadprofileresponse")]
    public class UploadProfileResponse
    {
        #region | Public Properties |

        [XmlElement("status")]
        public MultipartFileStatus Status { get; set; }

        /// <summary>
        /// Typed as Guid, so deserializing needs a valid GUID string in the driverprofileid
        /// element.
        /// </summary>
        [XmlElement("driverprofileid")]
        public Guid DriverProfileId { get; set; }

        [XmlElement("message")]
        public string Message { get; set; }

        #endregion | Public Properties |
    }
}
