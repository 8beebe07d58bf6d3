/*
 * Service kinds numbered 0 to 14 by position, each with an Activities display text and a resource
 * key. PrintJob and Occupancy follow with no attributes.
 */
namespace DalvoZa.Common;

using System;

/// <summary>
/// Indicates the type of service used for this clientlog
/// </summary>
[Serializable]
public enum ServiceType
{
    [ModuleType(DisplayText = "None", ModuleType = ModuleType.Activities, ResourceKey = "ServiceType_None")]
    None,

    [ModuleType(DisplayText = "Print", ModuleType = ModuleType.Activities, ResourceKey = "ServiceType_Print")]
    Print,

    [ModuleType(DisplayText = "Copy", ModuleType = ModuleType.Activities, ResourceKey = "ServiceType_Copy")]
    Copy,

    [ModuleType(DisplayText = "Scan", ModuleType = ModuleType.Activities, ResourceKey = "ServiceType_Scan")]
    Scan,

    [ModuleType(DisplayText = "RIP", ModuleType = ModuleType.Activities, ResourceKey = "ServiceType_RIP")]
    RIP,

    [ModuleType(DisplayText = "Fax", ModuleType = ModuleType.Activities, ResourceKey = "ServiceType_Fax")]
    Fax,

    [ModuleType(DisplayText = "Phone", ModuleType = ModuleType.Activities, ResourceKey = "ServiceType_Phone")]
    Phone,

    [ModuleType(DisplayText = "Time", ModuleType = ModuleType.Activities, ResourceKey = "ServiceType_Time")]
    Time,

    [ModuleType(DisplayText = "ScanToEmail", ModuleType = ModuleType.Activities, ResourceKey = "ServiceType_ScanToEmail")]
    ScanToEmail,

    [ModuleType(DisplayText = "ScanToFax", ModuleType = ModuleType.Activities, ResourceKey = "ServiceType_ScanToFax")]
    ScanToFax,

    [ModuleType(DisplayText = "ScanToiFax", ModuleType = ModuleType.Activities, ResourceKey = "ServiceType_ScanToiFax")]
    ScanToiFax,

    [ModuleType(DisplayText = "ScanToFile", ModuleType = ModuleType.Activities, ResourceKey = "ServiceType_ScanToFiles")]
    ScanToFiles,

    /// <summary>
    /// Replot is displayed as Reprint. Plot, at 13, is displayed as Print, the same text as Print
    /// at 1, but it has a different resource key.
    /// </summary>
    [ModuleType(DisplayText = "Reprint", ModuleType = ModuleType.Activities, ResourceKey = "ServiceType_Replot")]
    Replot,

    [ModuleType(DisplayText = "Print", ModuleType = ModuleType.Activities, ResourceKey = "ServiceType_Plot")]
    Plot,

    [ModuleType(DisplayText = "Other", ModuleType = ModuleType.Activities, ResourceKey = "ServiceType_Other")]
    Other,
    /// <summary>
    /// PrintJob is an alias of Print, and both are 1; Enum.ToString on 1 may give either name.
    /// </summary>
    PrintJob = Print,
    /// <summary>
    /// Occupancy is fixed at 15, just after Other (14). Adding a member before Other would give
    /// Other the value 15, colliding with Occupancy.
    /// </summary>
    Occupancy = 15
}
