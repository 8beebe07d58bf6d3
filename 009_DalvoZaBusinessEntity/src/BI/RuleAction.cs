/*
 * Holds a rule action that is read from or written to XML: an actions root wraps one action
 * element, which may carry defaults with billing children. The action is also turned into readable
 * multi-line text. GetActionSummary branches on the action method, compared case-insensitively,
 * and reads the value, the message and the defaults from the nested item. The constructors create
 * each child object, so a freshly built instance can be summarised without first filling in the
 * nested parts.
 */
using System;
using System.Collections.Generic;
using DalvoZa.Common;
using System.Xml.Serialization;
using DalvoZa.LogManagement;
using DalvoZa.Business.Entity.TR;

namespace DalvoZa.Business.Entity.BI
{
    /// <summary>
    /// POCO object for rule actions
    /// </summary>
    [Serializable]
    [XmlRoot("actions")]
    public class RuleAction
    {
        #region public properties

        /// <summary>
        /// XmlSerializer calls this constructor before it reads the element, so an action item
        /// exists even when the XML has no action child.
        /// </summary>
        public RuleAction()
        {
            this.ActionItem = new RuleActionItem();
        }

        /// <summary>
        /// rule action item
        /// </summary>
        [XmlElement("action")]
        public RuleActionItem ActionItem { get; set; }

        #endregion public properties


        /// <summary>
        /// get action summary
        /// </summary>
        public string GetActionSummary()
        {
            // Built up step by step so that the catch block can return whatever text was produced
            // before a failure.
            string actionSummary = string.Empty;

            try
            {
                // An unknown or empty method matches no branch, so the result is an empty string.
                if (ActionItem != null)
                {
                    // The silent summary needs the defaults, so a silent action with null defaults
                    // falls through and yields an empty string.
                    if (string.Compare(ActionItem.ActionMethod, "SILENT", true) == 0 && ActionItem.ActionItemDefault != null)
                    {
                        actionSummary = "Track in silent mode for" + "\r\n";

                        actionSummary = actionSummary + "\tBill Code: " + ActionItem.ActionItemDefault.BillCode + "\r\n";
                        actionSummary = actionSummary + "\tMedia ID: " + ActionItem.ActionItemDefault.MediaName + "\r\n";
                        actionSummary = actionSummary + "\tNotes: " + ActionItem.ActionItemDefault.Notes + "\r\n";

                        // Each billing entry adds one tab-indented "field: billing field" line
                        // after the bill code, media and notes lines.
                        foreach (BillingItems billItem in ActionItem.ActionItemDefault.BillingItems)
                        {
                            string billingItems = string.Format("\t{0}: {1}\r\n", billItem.FieldDisplayName, billItem.BillingFieldDisplayName);
                            actionSummary += billingItems;
                        }
                    }
                    else if (string.Compare(ActionItem.ActionMethod, "QUOTA", true) == 0)
                    {
                        // ActionValue is appended as text, so a quota of "500" reads "...max quota
                        // : 500", followed by a line break.
                        actionSummary = "Track in quota mode with max quota : " + ActionItem.ActionValue;
                        actionSummary += "\r\n";
                    }
                    else if (string.Compare(ActionItem.ActionMethod, "REGULAR", true) == 0)
                    {
                        actionSummary = "Track in REGULAR mode" + "\r\n";
                    }
                    else if (string.Compare(ActionItem.ActionMethod, "NOTRACKING", true) == 0)
                    {
                        actionSummary = "Do Not Track" + "\r\n";
                    }
                    else if (string.Compare(ActionItem.ActionMethod, "USERPROMPT", true) == 0)
                    {
                        // The header is kept only when there is no custom message; the message
                        // branch replaces the whole text.
                        actionSummary = "Prompt User Action" + "\r\n";
                        string tmpActionSummary = string.Empty;
                        if (string.IsNullOrEmpty(ActionItem.ActionMessage))
                        {
                            // A null ActionValue converts to 0 and adds no options. A non-numeric
                            // value throws, and the catch returns just "Prompt User Action" with
                            // its line break.
                            int val = Convert.ToInt32(ActionItem.ActionValue);

                            // The value is read as bit flags. For example, 5 sets bits 1 and 4 and
                            // gives the resubmit line followed by "Otherwise Allow to continue".
                            if ((val & 1) == 1)
                            {
                                tmpActionSummary = "Ask to resubmit to another printer & cancel job" + "\r\n";
                            }
                            // The "Otherwise" prefix is used only when an earlier flag already
                            // produced a line, so the options read as a fallback chain.
                            if ((val & 2) == 2)
                            {
                                if (string.IsNullOrEmpty(tmpActionSummary))
                                    tmpActionSummary = "Recommend to reroute to another printer if available" + "\r\n";
                                else
                                    tmpActionSummary += "Otherwise Recommend to reroute to another printer if available" + "\r\n";
                            }
                            if ((val & 4) == 4)
                            {
                                if (string.IsNullOrEmpty(tmpActionSummary))
                                    tmpActionSummary = "Allow to continue" + "\r\n";
                                else
                                    tmpActionSummary += "Otherwise Allow to continue" + "\r\n";
                            }

                            actionSummary += tmpActionSummary;
                        }
                        else
                        {
                            // A non-empty custom message overrides the flag-based text entirely.
                            actionSummary = ActionItem.ActionMessage;
                        }
                        // Applies to both the flag text and a custom message, so bare line feeds
                        // in a stored message become Windows line breaks.
                        actionSummary = actionSummary.Replace("\n", "\r\n");
                    }
                }
                return actionSummary;
            }
            catch (Exception ex)
            {
                // Errors are logged and never thrown to the caller, who gets the partial summary
                // instead.
                LogHelper.LogException(ex, "RuleAction.GetActionSummary");
                return actionSummary;
            }
        }
    }

    /// <summary>
    /// POCO object for a rule action
    /// </summary>
    [Serializable]
    [XmlRoot("action")]
    public class RuleActionItem
    {
        #region public properties

        /// <summary>
        /// Starts empty rather than null, so the case-insensitive comparisons in GetActionSummary
        /// run on a value even when no method attribute is present.
        /// </summary>
        private string _ActionMethod = "";
        /// <summary>
        /// An action whose XML has no type attribute keeps "Tracking".
        /// </summary>
        private string _ActionType = "Tracking";

        public RuleActionItem()
        {
            // Creates empty defaults so that a silent action always has an object to read.
            // Deserialization can still replace it.
            this.ActionItemDefault = new RuleActionItemDefault();
        }

        /// <summary>
        /// action type
        /// </summary>
        [TrimAttribute()]
        [XmlAttribute("type")]
        public string ActionType
        {
            get { return this._ActionType; }
            set { this._ActionType = value; }
        }

        /// <summary>
        /// action method
        /// </summary>
        [TrimAttribute()]
        [XmlAttribute("method")]
        public string ActionMethod
        {
            get { return this._ActionMethod; }
            set { this._ActionMethod = value; }
        }

        /// <summary>
        /// action value
        /// </summary>
        [TrimAttribute()]
        [XmlAttribute("value")]
        public string ActionValue { get; set; }

        /// <summary>
        /// Action message
        /// </summary>
        [TrimAttribute()]
        [XmlAttribute("Message")]
        public string ActionMessage { get; set; }

        /// <summary>
        /// rule action defaults
        /// </summary>
        [XmlElement("defaults")]
        public RuleActionItemDefault ActionItemDefault { get; set; }
        #endregion public properties
    }

    /// <summary>
    /// POCO object for rule action defaults
    /// </summary>
    [Serializable]
    [XmlRoot("defaults")]
    public class RuleActionItemDefault
    {
        #region public properties
        /// <summary>
        /// The list and the strings start empty, so a silent summary prints empty fields and loops
        /// over no billing items when the defaults element has no content. MediaName maps to the
        /// "medianname" attribute, so the XML must use that spelling.
        /// </summary>
        public RuleActionItemDefault()
        {
            this.BillingItems = new List<BillingItems>();
            this.BillCode = string.Empty;
            this.MediaName = string.Empty;
            this.Notes = string.Empty;
        }

        /// <summary>
        /// billing items
        /// </summary>
        [XmlElement("billing")]
        public List<BillingItems> BillingItems { get; set; }

        /// <summary>
        /// bill code
        /// </summary>
        [TrimAttribute()]
        [XmlAttribute("billcode")]
        public string BillCode { get; set; }

        /// <summary>
        /// media name
        /// </summary>
        [TrimAttribute()]
        [XmlAttribute("medianname")]
        public string MediaName { get; set; }

        /// <summary>
        /// notes
        /// </summary>
        [TrimAttribute()]
        [XmlAttribute("notes")]
        public string Notes { get; set; }
        #endregion public properties
    }
}
