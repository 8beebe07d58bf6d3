/*
 * Defines the file formats an export can be written in and the date ranges a meter read export can
 * cover. Both enums use XmlEnum, so XML serialization writes each member as its number, and
 * ModuleTypeAttribute gives each choice a caption, a resource key and the module it belongs to.
 */
using DalvoZa.LogManagement;
using System;
using System.Xml.Serialization;

namespace DalvoZa.Common
{
    [Serializable]
    public enum ExportFileType
    {
        /// <summary>
        /// None is 0 and has no ModuleTypeAttribute, so it has no caption; the five formats are
        /// tagged for the Reports module.
        /// </summary>
        [XmlEnum("0")]
        None = 0,
        [XmlEnum("1")]
        [ModuleTypeAttribute(DisplayText = "Csv", ModuleType = ModuleType.Reports, ResourceKey = "ReportFileType_Csv")]
        Csv = 1,
        [XmlEnum("2")]
        [ModuleTypeAttribute(DisplayText = "Excel", ModuleType = ModuleType.Reports, ResourceKey = "ReportFileType_Excel")]
        Excel = 2,
        [XmlEnum("3")]
        [ModuleTypeAttribute(DisplayText = "Pdf", ModuleType = ModuleType.Reports, ResourceKey = "ReportFileType_Pdf")]
        Pdf = 3,
        [XmlEnum("4")]
        [ModuleTypeAttribute(DisplayText = "Word", ModuleType = ModuleType.Reports, ResourceKey = "ReportFileType_Word")]
        Word = 4,
        [XmlEnum("5")]
        [ModuleTypeAttribute(DisplayText = "Tab", ModuleType = ModuleType.Reports, ResourceKey = "ReportFileType_Tab")]
        Tab = 5
    }

    [Serializable]
    public enum ExportMeterReadDateRangeType
    {
        /// <summary>
        /// Value 2 is unused: Weekly is 1 and Monthly is 3, and the XmlEnum strings follow the
        /// numbers, so Monthly is written as "3".
        /// </summary>
        [XmlEnum("0")]
        None = 0,
        /// <summary>
        /// Combining Analytics and Audit with bitwise OR tags Weekly, Monthly and
        /// ApplyBillingCalender for both modules, while the members from 5 on are tagged for Tasks
        /// only.
        /// </summary>
        [XmlEnum("1")]
        [ModuleTypeAttribute(DisplayText = "Weekly", ModuleType = ModuleType.Analytics | ModuleType.Audit, ResourceKey = "AnalyticsDateRangeType_Weekly")]
        Weekly = 1,
        [XmlEnum("3")]
        [ModuleTypeAttribute(DisplayText = "Monthly", ModuleType = ModuleType.Analytics | ModuleType.Audit, ResourceKey = "AnalyticsDateRangeType_Monthly")]
        Monthly = 3,
        [XmlEnum("4")]
        [ModuleTypeAttribute(DisplayText = "Use billing calendar", ModuleType = ModuleType.Analytics | ModuleType.Audit, ResourceKey = "AnalyticsDateRangeType_ApplyBillingCalender")]
        ApplyBillingCalender = 4,
        [XmlEnum("5")]
        [ModuleTypeAttribute(DisplayText = "This month", ModuleType = ModuleType.Tasks, ResourceKey = "DateRangeType_ThisMonth")]
        ThisMonth = 5,
        [XmlEnum("6")]
        [ModuleTypeAttribute(DisplayText = "Last month", ModuleType = ModuleType.Tasks, ResourceKey = "DateRangeType_LastMonth")]
        LastMonth = 6,
        [XmlEnum("7")]
        [ModuleTypeAttribute(DisplayText = "Last 2 days", ModuleType = ModuleType.Tasks, ResourceKey = "DateRangeType_Last2Days")]
        Last2Days = 7,
        [XmlEnum("8")]
        [ModuleTypeAttribute(DisplayText = "Last 2 week", ModuleType = ModuleType.Tasks, ResourceKey = "DateRangeType_Last2Week")]
        Last2Week = 8,
        /// <summary>
        /// These last two have empty ResourceKeys, so only DisplayText gives them a caption.
        /// </summary>
        [XmlEnum("9")]
        [ModuleTypeAttribute(DisplayText = "Weekly based on billing calendar", ModuleType = ModuleType.Tasks, ResourceKey = "")]
        WeeklyBillingCalender = 9,
        [XmlEnum("10")]
        [ModuleTypeAttribute(DisplayText = "Use billing calendar to date", ModuleType = ModuleType.Tasks, ResourceKey = "")]
        BillingCalenderToDate = 10
    }
}
