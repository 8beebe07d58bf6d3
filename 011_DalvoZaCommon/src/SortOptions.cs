/*
 * Sort direction and sort field choices in one enum.
 */
namespace DalvoZa.Common;

using System;
using System.ComponentModel;

/// <summary>
/// Indicates the sort options available.
/// </summary>
[Serializable]
public enum SortOptions
{
    /// <summary>
    /// Unknown
    /// </summary>
    None = 0,

    /// <summary>
    /// ASC and DSC belong to EntityField, while Name and Number belong to BillingField. Each
    /// Description repeats the member name.
    /// </summary>
    [ModuleType(DisplayText = "ASC", ModuleType = ModuleType.EntityField, ResourceKey = "EQ_ASC")]
    [Description("ASC")]
    ASC = 1,

    [ModuleType(DisplayText = "DSC", ModuleType = ModuleType.EntityField, ResourceKey = "EQ_DSC")]
    [Description("DSC")]
    DSC = 2,

    [ModuleType(DisplayText = "Name", ModuleType = ModuleType.BillingField, ResourceKey = "EQ_Name")]
    [Description("Name")]
    Name = 3,

    [ModuleType(DisplayText = "Number", ModuleType = ModuleType.BillingField, ResourceKey = "EQ_Number")]
    [Description("Number")]
    Number = 4
}
