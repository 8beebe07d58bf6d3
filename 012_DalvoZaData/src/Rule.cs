/*
 * Shapes a rule for XML serialization. Its scalar settings become attributes of a rule element.
 * Conditions are written inside a conditions wrapper element. Each action is written as its own
 * actions element. RuleItems has no members.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;

namespace DalvoZa.Data
{
    [Serializable(), XmlRoot("rule")]
    public class Rule
    {
        /// <summary>
        /// Setting 1 here matches the DefaultValue below. An element with no RulePriority attribute
        /// therefore still reads back as 1, and a priority of 1 is left out when the rule is
        /// written.
        /// </summary>
        public Rule()
        {
            RulePriority = 1;
        }

        [XmlAttribute("name")]
        public string RuleName { get; set; }

        [XmlAttribute("status")]
        public int RuleStatus { get; set; }

        [XmlAttribute("description")]
        public string description { get; set; }

        [XmlAttribute("guid")]
        [DefaultValue("")]
        public string guid { get; set; }

        [XmlAttribute("RulePriority")]
        [DefaultValue(1)]
        public int RulePriority { get; set; }

        [XmlAttribute("trackingruletype")]
        public int TrackingRuleType { get; set; }

        [XmlArrayAttribute("conditions")]
        public List<condition> conditionlist { get; set; }

        [XmlElement("actions")]
        public List<RuleAction> ruleActions { get; set; }
    }

    [Serializable(), XmlRoot("rules1")]
    public class RuleItems
    {
    }
}
