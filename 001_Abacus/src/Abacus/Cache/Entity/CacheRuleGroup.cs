using System;
using System.Collections.Generic;
using DalvoZa.Business.Entity.BI;

namespace Abacus.Cache.Entity
{
    /// <summary>
    /// CacheRuleGroup
    /// </summary>
    [Serializable]
    public class CacheRuleGroup : CacheBaseGroup
    {
        /// <summary>
        /// RulesCache
        /// </summary>
        public List<RulesEntity> RulesCache { get; set; }
        /// <summary>
        /// DeviceRulesMapCache
        /// </summary>
        public List<DeviceRulesMapEntity> DeviceRulesMapCache { get; set; }
        /// <summary>
        /// EquipmentRulesMapCache
        /// </summary>
        public List<EquipmentRulesMapEntity> EquipmentRulesMapCache { get; set; }
        /// <summary>
        /// EquipmentGroupRulesMapCache
        /// </summary>
        public List<EquipmentGroupRulesMapEntity> EquipmentGroupRulesMapCache { get; set; }
    }
}
