/*
 * Links a rule to a piece of equipment by pairing their two Guid IDs; the parameterless
 * constructor leaves both as Guid.Empty.
 */
using System;

namespace DalvoZa.Business.Entity.BI
{
    public class RuleEquipmentEntity : BaseEntity
    {

        public RuleEquipmentEntity()
        {
        }

        public RuleEquipmentEntity(Guid ruleID, Guid equipmentID)
        {
            this.RuleID = ruleID;
            this.EquipmentID = equipmentID;
        }

        public Guid RuleID { get; set; }

        public Guid EquipmentID { get; set; }
    }
}
