/*
 * Links a rule to a device by pairing their two Guid IDs; the parameterless constructor leaves
 * both as Guid.Empty.
 */
using System;

namespace DalvoZa.Business.Entity.BI
{
    public class RuleDeviceEntity : BaseEntity
    {

        public RuleDeviceEntity()
        {
        }

        public RuleDeviceEntity(Guid ruleID, Guid deviceID)
        {
            RuleID = ruleID;
            DeviceID = deviceID;
        }

        public Guid RuleID { get; set; }

        public Guid DeviceID { get; set; }
    }
}
