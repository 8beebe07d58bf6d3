/*
 * Carries one print-limits rule as data: identity, ordinal, type, timestamps, enable flags, reset
 * policy and its list of rule actions. The parameterless constructor creates an empty RuleActions
 * list, and the full constructor chains to it before copying every argument, so the action list is
 * set up before any field is assigned.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using DalvoZa.Business.Entity.BI;
using DalvoZa.Common;

#endregion Using Directives

namespace DalvoZa.Business.Entity.CM
{
    [Serializable]
    public class ConfigurePrintLimitsEntity : BaseEntity
    {
        #region Constructors
        public ConfigurePrintLimitsEntity()
        {
            // Starting with an empty list lets code add actions to a freshly built entity,
            // including one built by a serializer through this constructor, without a null check.
            RuleActions = new List<DalvoZa.Business.Entity.BI.RuleActionsEntity>();
        }
        public ConfigurePrintLimitsEntity(Guid ruleID, string name, int ordinal, RuleType type, string description, DateTime createDateUtc, DateTime lastModifiedUtc, bool status, bool enablePrintingLimits, string printingLimitsResetPolicy, bool printingLimitsScheduleChanged,
            List<DalvoZa.Business.Entity.BI.RuleActionsEntity> actions)
            : this()
        {
            this.RuleID = ruleID;
            this.Name = name;
            this.Ordinal = ordinal;
            this.Type = type;
            this.Description = description;
            this.CreateDateUtc = createDateUtc;
            this.LastModifiedUtc = lastModifiedUtc;
            this.Status = status;
            this.EnablePrintingLimits = enablePrintingLimits;
            this.PrintingLimitsResetPolicy = printingLimitsResetPolicy;
            this.PrintingLimitsScheduleChanged = printingLimitsScheduleChanged;
            // When IsEmptyCollection reports the argument as empty, a new list is stored instead.
            // A non-empty list is stored by reference, so later changes the caller makes to it
            // show up here.
            this.RuleActions = actions.IsEmptyCollection() ? new List<DalvoZa.Business.Entity.BI.RuleActionsEntity>() : actions;
        }

        #endregion

        #region Properties
        public Guid RuleID { get; set; }
        [TrimAttribute]
        public string Name { get; set; }
        public int Ordinal { get; set; }
        public RuleType Type { get; set; }
        public DateTime CreateDateUtc { get; set; }
        public DateTime LastModifiedUtc { get; set; }
        public bool Status { get; set; }
        public bool EnablePrintingLimits { get; set; }
        public string Description { get; set; }
        [TrimAttribute]
        public string PrintingLimitsResetPolicy { get; set; }
        public bool PrintingLimitsScheduleChanged { get; set; }
        public List<DalvoZa.Business.Entity.BI.RuleActionsEntity> RuleActions { get; set; }
        #endregion

    }
}
