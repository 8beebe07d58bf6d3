/*
 * Response to a capability lookup that adds no fields and carries only the inherited
 * Acknowledgement and Message.
 */
using System;
using System.Xml.Serialization;

namespace DalvoZa.Central.Business.Entity.Response
{
	[ Serializable() ]
	[ XmlRoot("EquipmentCapabilityLookupResponse") ]
	public class EquipmentCapabilityLookupResponse : BaseResponse
	{
		public EquipmentCapabilityLookupResponse()
		{
		}
	}
}
