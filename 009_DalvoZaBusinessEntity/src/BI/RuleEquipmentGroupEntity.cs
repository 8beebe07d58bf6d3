/*
 * Serializable link between a rule and an equipment group, holding their two Guid IDs; the
 * parameterless constructor leaves both as Guid.Empty.
 */
using System;

namespace DalvoZa.Business.Entity.BI
{
    [Serializable]
    public class RuleEquipmentGroupEntity : BaseEntity
    {

        public RuleEquipmentGroupEntity() { }

        public RuleEquipmentGroupEntity(Guid ruleID, Guid equipmentGroupID)
        {
            this.RuleID = ruleID;
            this.EquipmentGroupID = equipmentGroupID;
        }

        public Guid RuleID { get; set; }

        public Guid EquipmentGroupID { get; set; }
    }
}
