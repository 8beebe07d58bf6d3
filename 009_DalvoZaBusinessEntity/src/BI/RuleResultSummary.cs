/*
 * Gathers the outcome tied to one rule: its name, its optional ID, its type and action, and a
 * redirect list, along with cost figures that compare the current equipment with an optional
 * alternative device and its name. The nullable Guids can be left unset when no rule, equipment or
 * alternative device applies.
 */
using DalvoZa.Common;
using System;
using System.Collections.Generic;

namespace DalvoZa.Business.Entity.BI
{
    [Serializable]
    public class RuleResultSummary
    {
        public RuleResultSummary() { }
        public RuleActionsEntity Action { get; set; }

        [Trim]
        public String RuleName { get; set; }
        public Guid? RuleID { get; set; }
        public RuleType Type { get; set; }
        public List<RuleRoutingItemsEntity> RedirectList { get; set; }
        public Guid? EquipmentID { get; set; }
        public double CostForCurrentEquipment { get; set; }
        public bool LowCostDeviceExists { get; set; }
        public Guid? AlternativeDevice { get; set; }
        public double CostForAlternativeDevice { get; set; }

        [Trim]
        public string LowCostDeviceName { get; set; }
    }
}
