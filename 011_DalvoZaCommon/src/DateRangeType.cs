/*
 * Lists the date range choices. Each member is tagged with a ModuleType attribute naming the
 * modules that offer it and an XmlEnum giving its XML text. No member sets an explicit number, so
 * each takes its position, from 0 for None to 11 for Today, and the XmlEnum strings match those
 * positions.
 */
using System;
using System.Xml.Serialization;

namespace DalvoZa.Common
{
    [Serializable]
    public enum DateRangeType
    {
        /// <summary>
        /// None carries only its XmlEnum and no ModuleType attribute.
        /// </summary>
        [XmlEnum("0")]
        None,

        /// <summary>
        /// The ModuleType values are combined with OR, so Custom is tagged for both Activities and
        /// UsageLocations.
        /// </summary>
        [ModuleType(DisplayText = "Custom", 
            ModuleType = (ModuleType.Activities | ModuleType.UsageLocations), ResourceKey = "DateRangeType_Advance")]
        [XmlEnum("1")]
        Advance,

        [ModuleType(DisplayText = "Last 7 days",
           ModuleType = (ModuleType.Activities | ModuleType.UsageLocations), ResourceKey = "DateRangeType_LastSevenDays")]
        [XmlEnum("2")]
        Last7Days,

        [ModuleType(DisplayText = "This month",
            ModuleType = (ModuleType.Activities | ModuleType.UsageLocations), ResourceKey = "DateRangeType_ThisMonth")]
        [XmlEnum("3")]
        ThisMonth,

        [ModuleType(DisplayText = "Last month",
            ModuleType = (ModuleType.Activities | ModuleType.UsageLocations), ResourceKey = "DateRangeType_LastMonth")]
        [XmlEnum("4")]
        LastMonth,

        [ModuleType(DisplayText = "Current billing period",
            ModuleType = (ModuleType.Activities), ResourceKey = "DateRangeType_CurrentBillingPeriod")]
        [XmlEnum("5")]
        CurrentBillingPeriod,

        [ModuleType(DisplayText = "Last 2 days",
            ModuleType = (ModuleType.BillingAll), ResourceKey = "DateRangeType_Last2Days")]
        [XmlEnum("6")]
        Last2Days,

        [ModuleType(DisplayText = "Last 2 week",
            ModuleType = (ModuleType.BillingAll), ResourceKey = "DateRangeType_Last2Week")]
        [XmlEnum("7")]
        Last2Week,

        [ModuleType(DisplayText = "Apply reviewset",
            ModuleType = (ModuleType.DeltekExport), ResourceKey = "DateRangeType_ApplyReviewSet")]
        [XmlEnum("8")]
        ApplyReviewSet,

        [ModuleType(DisplayText = "Use billing calendar",
            ModuleType = (ModuleType.BillingAll), ResourceKey = "DateRangeType_ApplyBillingCalender")]
        [XmlEnum("9")]
        ApplyBillingCalender,

        /// <summary>
        /// Adding a member anywhere but the end shifts the integers after it. For example, Today
        /// would become 12 while its XML text stays "11", so append new members at the end.
        /// </summary>
        [ModuleType(DisplayText = "Last 2 reads",
            ModuleType = ModuleType.Analytics, ResourceKey = "DateRangeType_Lasttworeads")]
        [XmlEnum("10")]
        LastTwoReads,

        [ModuleType(DisplayText = "Today", 
            ModuleType = ModuleType.Log, ResourceKey = "DateRangeType_Today")]
        [XmlEnum("11")]
        Today
    }
}
