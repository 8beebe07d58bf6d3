using System;
using System.Collections.Generic;

using DalvoZa.Business.Entity.BI;

namespace DalvoZa.Business.Entity.TR
{
    /// <summary>
    /// Activity Finding 
    /// </summary>
    [Serializable]
    public class ActivityFinding
    {

        /// <summary>
        /// Constructor for Activity Finding Class
        /// </summary>
        public ActivityFinding()
        {
            // Both lists are created here so callers can add items without null checks.
            Findings = new List<FindingItem>();
            RuleActions = new List<RuleAction>();
        }

        #region Getters / Setters

        /// <summary>
        /// ActivityFeedRule Detected in Activity under activity
        /// </summary>
        public List<FindingItem> Findings;

        /// <summary>
        /// Rules Detected in Activity match
        /// </summary>
        public List<RuleAction> RuleActions;

        /// <summary>
        /// Private, so it is not serialized by XmlSerializer and is not visible outside the class.
        /// </summary>
        private bool SuccessFlag;

        #endregion
    }

    /// <summary>
    /// Findings Pair
    /// </summary>
    [Serializable]
    public class FindingItem
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public FindingItem()
        {

        }

        /// <summary>
        /// FindingItem constructor
        /// </summary>
        /// <param name="name">Rule Name which match</param>
        /// <param name="oldValue">Old Value from activity</param>
        /// <param name="newValue">New Value from rule action</param>
        public FindingItem(string name, string oldValue, string newValue)
        {
            Name = name;
            OldValue = oldValue;
            NewValue = newValue;
        }

        /// <summary>
        /// Name of Rule
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Old Value
        /// </summary>
        public string OldValue { get; set; }

        /// <summary>
        /// New Value
        /// </summary>
        public string NewValue { get; set; }
    }
}
