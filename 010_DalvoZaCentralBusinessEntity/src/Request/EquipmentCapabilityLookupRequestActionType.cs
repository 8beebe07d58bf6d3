/*
 * Actions a capability lookup request can carry; its only member has value 0.
 */
namespace DalvoZa.Central.Business.Entity.Request
{
	public enum EquipmentCapabilityLookupRequestActionType
	{
        GetEqupmentCapabilities
	}
}
