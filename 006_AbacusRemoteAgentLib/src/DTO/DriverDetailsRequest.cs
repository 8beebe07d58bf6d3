/*
 * XML request body that names, by Guid, the driver whose details are wanted.
 */
using System;
using System.Xml.Serialization;

namespace Abacus.RemoteAgent.Lib.DTO
{
    [Serializable]
    [XmlType("getdriverdetailsrequest")]
    public class DriverDetailsRequest
    {
        #region | Public Properties |

        [XmlElement("driverid")]
        public Guid DriverId { get; set; }

        #endregion | Public Properties |
    }
}
