/*
 * Central server sync operations numbered 0 to 7, each with an XmlEnum string of its number so
 * that XML stores digits. Most are marked CentralServerSync, but None, RelaySync and
 * AccountingSync use ModuleType.None.
 */
namespace DalvoZa.Common;

using System.Xml.Serialization;

public enum SyncTypes
{
    [ModuleType(DisplayText = "None", ModuleType = Common.ModuleType.None, ResourceKey = "None")]
    [XmlEnum("0")]
    None = 0,

    [ModuleType(DisplayText = "Push data to central server", ModuleType = ModuleType.CentralServerSync, ResourceKey = "Sync_Export_Push")]
    [XmlEnum("1")]
    Export_Push = 1,  // Export and Push.

    [ModuleType(DisplayText = "Pull data from central server", ModuleType = ModuleType.CentralServerSync, ResourceKey = "Sync_Export_Pull")]
    [XmlEnum("2")]
    Export_Pull = 2,  // Just Pull (Relative to export).

    [ModuleType(DisplayText = "Import data to database", ModuleType = Common.ModuleType.CentralServerSync, ResourceKey = "Sync_Import")]
    [XmlEnum("3")]
    Import = 3,

    [ModuleType(DisplayText = "Relay sync", ModuleType = Common.ModuleType.None, ResourceKey = "Sync_RelaySync")]
    [XmlEnum("4")]
    RelaySync = 4,

    /// <summary>
    /// The display text describes pulling and importing as one operation, with value 5.
    /// </summary>
    [ModuleType(DisplayText = "Pull and import data from central server", ModuleType = ModuleType.CentralServerSync, ResourceKey = "Sync_Export_Pull_Import")]
    [XmlEnum("5")]
    Export_Pull_Import = 5,

    /// <summary>
    /// The display text reads "Export data to central server", while the resource key is
    /// Sync_Export_Push_Import.
    /// </summary>
    [ModuleType(DisplayText = "Export data to central server", ModuleType = ModuleType.CentralServerSync, ResourceKey = "Sync_Export_Push_Import")]
    [XmlEnum("6")]
    Export_Push_Import = 6,

    [ModuleType(DisplayText = "Accounting Sync", ModuleType = Common.ModuleType.None, ResourceKey = "Sync_AccountingSync")]
    [XmlEnum("7")]
    AccountingSync = 7
}
