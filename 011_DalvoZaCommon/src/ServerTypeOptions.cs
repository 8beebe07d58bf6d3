/*
 * Server task kinds numbered 0 to 10. Members tied to a sub-module carry a ModuleType attribute
 * with Task_Oce or Task_KIP, while the HTTP and FTP variants carry only a Description attribute.
 */
namespace DalvoZa.Common;

using System;
using System.ComponentModel;

[Serializable]
public enum ServerTypeOptions
{
    None = 0,

    /// <summary>
    /// AccountConsole, AccountLogic and OceWaveInterface form the Task_Oce group.
    /// </summary>
    [ModuleType(DisplayText = "Account console", SubModuleType = SubModuleType.Task_Oce, ResourceKey = "AccountConsole")]
    AccountConsole = 1,

    [ModuleType(DisplayText = "Account logic", SubModuleType = SubModuleType.Task_Oce, ResourceKey = "AccountLogic")]
    AccountLogic = 2,

    [ModuleType(DisplayText = "Oce Wave Interface", SubModuleType = SubModuleType.Task_Oce, ResourceKey = "OceWaveInterface")]
    OceWaveInterface = 3,

    /// <summary>
    /// The resource key KIP7xxxSeries and the display text differ from the member name
    /// ReadPrintLogKC80Files.
    /// </summary>
    [ModuleType(DisplayText = "Read print log files 7xxx series", SubModuleType = SubModuleType.Task_KIP, ResourceKey = "KIP7xxxSeries")]
    ReadPrintLogKC80Files = 4,

    [ModuleType(DisplayText = "Read print log files", SubModuleType = SubModuleType.Task_KIP, ResourceKey = "KIPPrintLog")]
    ReadPrintLogFiles = 5,

    [ModuleType(DisplayText = "Read scan log files", SubModuleType = SubModuleType.Task_KIP, ResourceKey = "KIPScanLog")]
    ReadScanJobFiles = 6,

    /// <summary>
    /// Values 7, 8 and 10 have no ModuleType attribute, so a lookup of that attribute finds none
    /// for them.
    /// </summary>
    [Description("Account Logic HTTP")]
    AccountLogicHTTP = 7,

    [Description("Account Logic FTP")]
    AccountLogicFTP = 8,

    /// <summary>
    /// Value 9 joins the Task_KIP group after 7 and 8 went to Account Logic.
    /// </summary>
    [ModuleType(DisplayText = "Read print log files 7xx3 series", SubModuleType = SubModuleType.Task_KIP, ResourceKey = "KIP7xx3Series")]
    ReadPrintLogKC803Files = 9,

    [Description("Oce Wave Interface FTP")]
    OceWaveInterfaceFTP = 10
}
