/*
 * Kinds of filter a rule can test. Most members carry a ModuleType attribute with the Rules module
 * and a resource key. The alias members at the end reuse existing numbers, so each alias and its
 * target are the same value.
 */
namespace DalvoZa.Common;

using System;

[Serializable]
public enum RuleFilterType
{
    None = 0,

    [ModuleType(DisplayText = "", ModuleType = ModuleType.Rules, ResourceKey = "RuleFilter_Document")]
    Document,

    [ModuleType(DisplayText = "", ModuleType = ModuleType.Rules, ResourceKey = "RuleFilter_User")]
    User,

    [ModuleType(DisplayText = "", ModuleType = ModuleType.Rules, ResourceKey = "RuleFilter_Machine")]
    Machine,

    [ModuleType(DisplayText = "", ModuleType = ModuleType.Rules, ResourceKey = "RuleFilter_Queue")]
    Device,

    [ModuleType(DisplayText = "", ModuleType = ModuleType.Rules, ResourceKey = "RuleFilter_Sheet")]
    Sheet,

    [ModuleType(DisplayText = "", ModuleType = ModuleType.Rules, ResourceKey = "RuleFilter_Sqft")]
    Sqft,

    [ModuleType(DisplayText = "", ModuleType = ModuleType.Rules, ResourceKey = "RuleFilter_ActivityType")]
    ActivityType,

    [ModuleType(DisplayText = "", ModuleType = ModuleType.Rules, ResourceKey = "RuleFilter_SheetSize")]
    SheetSize,

    [ModuleType(DisplayText = "", ModuleType = ModuleType.Rules, ResourceKey = "RuleFilter_ColorSheet")]
    ColorSheet,

    [ModuleType(DisplayText = "", ModuleType = ModuleType.Rules, ResourceKey = "RuleFilter_DuplexPages")]
    DuplexPages,

    [ModuleType(DisplayText = "", ModuleType = ModuleType.Rules, ResourceKey = "RuleFilter_BwSheet")]
    BWSheet,

    /// <summary>
    /// CiscoCallType, CallExtensionType and LowCost are the only filters marked with the
    /// RuleFilter_NoNeed sub-module.
    /// </summary>
    [ModuleType(DisplayText = "", ModuleType = ModuleType.Rules, SubModuleType = SubModuleType.RuleFilter_NoNeed, ResourceKey = "RuleFilter_CiscocallType")]
    CiscoCallType,

    [ModuleType(DisplayText = "", ModuleType = ModuleType.Rules, SubModuleType = SubModuleType.RuleFilter_NoNeed, ResourceKey = "RuleFilter_CallextensionType")]
    CallExtensionType,

    [ModuleType(DisplayText = "", ModuleType = ModuleType.Rules, ResourceKey = "RuleFilter_DeviceGroup")]
    DeviceGroup,

    [ModuleType(DisplayText = "", ModuleType = ModuleType.Rules, ResourceKey = "RuleFilter_UserGroup")]
    UserGroup,

    [ModuleType(DisplayText = "", ModuleType = ModuleType.Rules, ResourceKey = "RuleFilter_NumberOfCopies")]
    NumberOfCopies,

    [ModuleType(DisplayText = "", ModuleType = ModuleType.Rules, SubModuleType = SubModuleType.RuleFilter_NoNeed, ResourceKey = "RuleFilter_LowCost")]
    LowCost,

    /// <summary>
    /// The explicit 19 leaves 18 unnamed, and UserDepartment then takes 20. Members above run from
    /// 0 to 17 by position, so inserting one before Equipment shifts every later implicit value.
    /// </summary>
    [ModuleType(DisplayText = "", ModuleType = ModuleType.Rules, ResourceKey = "RuleFilter_Device")]
    Equipment = 19,

    /// <summary>
    /// This is the only filter whose display text is not empty.
    /// </summary>
    [ModuleType(DisplayText = "User department", ModuleType = ModuleType.Rules, ResourceKey = "RuleFilter_UserDepartment")]
    UserDepartment,
    /// <summary>
    /// Aliases carry no attribute and share their target's number; for example, JobName and
    /// Document are both 1. Enum.ToString on such a value may return either name.
    /// </summary>
    JobName = Document,
    Page = Sheet,
    ColorPage = ColorSheet,
    TotalDuplexPages = DuplexPages,
    TotalMonoPages = BWSheet,
    Copies = NumberOfCopies,
    PhoneCallType = CiscoCallType,
    UserExtension = CallExtensionType,
    /// <summary>
    /// ServiceType and ActivityType are both 7.
    /// </summary>
    ServiceType = ActivityType,
}
