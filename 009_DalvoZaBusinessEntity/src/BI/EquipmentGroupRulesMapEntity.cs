/*
 * Holds one row linking a rule to an equipment group, keyed by its own Guid and carrying a byte
 * status. Its shape matches the device and equipment map entities, differing only in the target
 * Guid.
 */
using System;

namespace DalvoZa.Business.Entity.BI
{    
    /// <summary>
    /// This entity is used to handle EquipmentRules data
    /// </summary>
	[Serializable]
    public class EquipmentGroupRulesMapEntity : BaseEntity
    {
        public EquipmentGroupRulesMapEntity()
        {
        }

        /// <summary>
        /// Fills the key, rule, group and status after the empty constructor has run; the three
        /// Guid arguments share one type, so swapping them still compiles.
        /// </summary>
        public EquipmentGroupRulesMapEntity(Guid equipmentGroupRulesID, Guid ruleID, Guid equipmentGroupId, byte status) : this()
        {
            EquipmentGroupRulesID = equipmentGroupRulesID;
            RuleID = ruleID;
            EquipmentGroupId = equipmentGroupId;
            Status = status;
        }

        public Guid EquipmentGroupRulesID
        {
            get;
            set;
        }

        public Guid RuleID
        {
            get;
            set;
        }

        public Guid EquipmentGroupId
        {
            get;
            set;
        }

        public byte Status
        {
            get;
            set;
        }
    }
}
