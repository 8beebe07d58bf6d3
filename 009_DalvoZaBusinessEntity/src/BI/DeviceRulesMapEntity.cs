/*
 * Holds one row linking a rule to a device, with its own Guid key and a byte status. It derives
 * from BaseEntity and is marked Serializable so an instance can be passed or stored as a unit.
 */
using System;

namespace DalvoZa.Business.Entity.BI
{    
    /// <summary>
    /// This entity is used to handle DeviceRules data
    /// </summary>
    [Serializable]
    public class DeviceRulesMapEntity : BaseEntity
    {
        public DeviceRulesMapEntity()
        {
        }

        /// <summary>
        /// Runs the empty constructor first, then fills the key, rule, device and status in one
        /// call.
        /// </summary>
        public DeviceRulesMapEntity(Guid deviceRulesID, Guid ruleID, Guid deviceID, byte status) : this()
        {
            DeviceRulesID = deviceRulesID;
            RuleID = ruleID;
            DeviceID = deviceID;
            Status = status;
        }

        public Guid DeviceRulesID
        {
            get;
            set;
        }

        public Guid RuleID
        {
            get;
            set;
        }

        public Guid DeviceID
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
