/*
 * Holds one row linking a rule to a single piece of equipment, with its own Guid key, the rule and
 * equipment Guids, and a byte status.
 */
using System;

namespace DalvoZa.Business.Entity.BI
{    
    /// <summary>
    /// This entity is used to handle EquipmentRules data
    /// </summary>
	[Serializable]
    public class EquipmentRulesMapEntity : BaseEntity
    {
        public EquipmentRulesMapEntity()
        {
        }

        /// <summary>
        /// Takes values in key, rule, equipment, status order; swapping the Guid arguments compiles
        /// silently since all three share one type.
        /// </summary>
        public EquipmentRulesMapEntity(Guid equipmentRulesID, Guid ruleID, Guid equipmentID, byte status) : this()
        {
            EquipmentRulesID = equipmentRulesID;
            RuleID = ruleID;
            EquipmentID = equipmentID;
            Status = status;
        }

        public Guid EquipmentRulesID
        {
            get;
            set;
        }

        public Guid RuleID
        {
            get;
            set;
        }

        public Guid EquipmentID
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
