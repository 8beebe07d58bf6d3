/*
 * Enumerates the dashboard widgets, each tagged with a ModuleType attribute. ModuleTypeAttribute
 * and ModuleType name the same attribute class, because C# lets the Attribute suffix be dropped.
 * Widgets with display text and a resource key are marked ModuleType.All. None, ActiveUsers,
 * ActivityAlert and MyVsCompanyPrint carry only ModuleType.None and no text. Every value from 0 to
 * 25 is set explicitly, with no gaps.
 */
using System;
namespace DalvoZa.Common
{
    [Serializable]
    public enum DashBoardWidgets
    {
        /// <summary>
        /// Zero is the value of an unset widget field, and like the other ModuleType.None members
        /// it has no label of its own to show.
        /// </summary>
        [ModuleTypeAttribute(ModuleType = ModuleType.None)]
        None = 0,

        [ModuleTypeAttribute(ModuleType = ModuleType.None)]
        ActiveUsers = 1,

        [ModuleTypeAttribute(ModuleType = ModuleType.None)]
        ActivityAlert = 2,

        /// <summary>
        /// Member names and labels can differ, as Top5DeviceByUsage shows "Most used devices".
        /// Match screen text to a member through its DisplayText or ResourceKey, not its name.
        /// </summary>
        [ModuleType(DisplayText = "Most used devices", ModuleType = ModuleType.All, ResourceKey = "DashB_Top5DeviceByUsage")]
        Top5DeviceByUsage = 3,

        [ModuleType(DisplayText = "Least used devices", ModuleType = ModuleType.All, ResourceKey = "DashB_Top5LeastUsedDeviceByUsage")]
        Top5LeastUsedDeviceByUsage = 4,

        [ModuleType(DisplayText = "Top 5 users", ModuleType = ModuleType.All, ResourceKey = "DashB_Top5User")]
        Top5User = 5,

        [ModuleTypeAttribute(ModuleType = ModuleType.None)]
        MyVsCompanyPrint = 6,


        [ModuleType(DisplayText = "Company green report", ModuleType= ModuleType.All, ResourceKey = "DashB_CompanyGreenReport")]
        CompanyGreenReport = 7,

        [ModuleType(DisplayText = "My green report", ModuleType = ModuleType.All, ResourceKey = "DashB_UserGreenReport")]
        UserGreenReport = 8,

        [ModuleType(DisplayText = "Top 5 documents printed", ModuleType = ModuleType.All, ResourceKey = "DashB_Top5Documents")]
        Top5Documents = 9,

        [ModuleType(DisplayText = "Company most common rule violation", ModuleType = ModuleType.All, ResourceKey = "DashB_CompanyTop5RuleViolation")]
        CompanyTop5RuleViolation = 10,

        [ModuleType(DisplayText = "My most common rule violation", ModuleType = ModuleType.All, ResourceKey = "DashB_UserTop5RuleViolation")]
        UserTop5RuleViolation = 11,

        [ModuleType(DisplayText = "Recently added users", ModuleType = ModuleType.All, ResourceKey = "DashB_RecentlyAddedUsers")]
        RecentlyAddedUsers = 12,

        [ModuleType(DisplayText = "Recent activities", ModuleType = ModuleType.All, ResourceKey = "DashB_RecentActivities")]
        RecentActivities = 13,

        [ModuleType(DisplayText = "Summary and action items", ModuleType = ModuleType.All, ResourceKey = "DashB_ActionItems")]
        ActionItems = 14,

        [ModuleType(DisplayText = "Print statistics", ModuleType = ModuleType.All, ResourceKey = "DashB_PRStatistics")]
        PRStatistics = 15,

        [ModuleType(DisplayText = "Missing popup summary", ModuleType = ModuleType.All, ResourceKey = "DashB_MissingPopupSummary")]
        MissingPopupSummary = 16,

        [ModuleType(DisplayText = "Company print retrival statistics", ModuleType = ModuleType.All, ResourceKey = "DashB_CompanyPRStatstics")]
        CompanyPRStatstics = 17,

        [ModuleType(DisplayText = "Company rule statistics", ModuleType = ModuleType.All, ResourceKey = "DashB_CompanyRuleStatstics")]
        CompanyRuleStatstics = 18,

        [ModuleType(DisplayText = "User print retrival statistics", ModuleType = ModuleType.All, ResourceKey = "DashB_UserPRStatstics")]
        UserPRStatstics = 19,

        [ModuleType(DisplayText = "User rule statistics", ModuleType = ModuleType.All, ResourceKey = "DashB_UserRuleStatstics")]
        UserRuleStatstics = 20,

        /// <summary>
        /// From here on the resource keys drop the DashB_ prefix, as in
        /// DashboardMonthlyprintvolume, and the member names no longer follow the display text.
        /// </summary>
        [ModuleType(DisplayText = "Monthly print volume", ModuleType = ModuleType.All, ResourceKey = "DashboardMonthlyprintvolume")]
        MonthWisePrintStatistics = 21,


        [ModuleType(DisplayText = "Monthly print cost", ModuleType = ModuleType.All, ResourceKey = "DashboardMonthlyprintcost")]
        MonthWisePrintCostStatistics = 22,


        [ModuleType(DisplayText = "Smart choice statistics", ModuleType = ModuleType.All, ResourceKey = "DashboardSmartchoicestatistics")]
        SmartChoiceStatistics = 23,

        [ModuleType(DisplayText = "Top project cost", ModuleType = ModuleType.All, ResourceKey = "DashboardTopprojectbilling")]
        TopProjectBillingStatistics = 24,


        /// <summary>
        /// TopUserPrintStatistics (25) is the highest value. Every member sets its value
        /// explicitly, so a new widget added after it needs 26 written by hand.
        /// </summary>
        [ModuleType(DisplayText = "Top print users", ModuleType = ModuleType.All, ResourceKey = "DashboardTopprintusers")]
        TopUserPrintStatistics = 25
    }
}
