/*
 * Request message for an equipment capability lookup that identifies a device by manufacturer,
 * model, keys, IP address and customer details. It is serialized under the
 * EquipmentCapabilityLookupRequest root element.
 */
using System;
using System.Xml.Serialization;

namespace DalvoZa.Central.Business.Entity.Request
{
	[ Serializable() ]
	[ XmlRoot("EquipmentCapabilityLookupRequest") ]
	public class EquipmentCapabilityLookupRequest : BaseRequest
	{
        public EquipmentCapabilityLookupRequestActionType ActionType;

        /// <summary>
        /// Private, so code outside this class cannot create an instance with new; it sets
        /// ActionType to the only defined action.
        /// </summary>
        private EquipmentCapabilityLookupRequest()
		{
            ActionType = EquipmentCapabilityLookupRequestActionType.GetEqupmentCapabilities;
		}

        public String Manufacturer { get; set; }

        public String Model { get; set; }

        public String SerialKey { get; set; }

        public String IPAddress { get; set; }

        public String LicenseKey { get; set; }

        public String CustomerDetails { get; set; }

	}
}
