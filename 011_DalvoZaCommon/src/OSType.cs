/*
 * Operating system codes whose values are single bits from 1 to 2048, so several systems can be
 * held in one value by OR-ing them. The enum has no Flags attribute, so ToString on a combined
 * value returns a number.
 */
using System;
namespace DalvoZa.Common {
    [Serializable()]
    public enum OSType {
        None = 0,
        [ModuleType(ModuleType = ModuleType.RQM, ResourceKey = "RQM_OSWindows7", DisplayText = "Windows7")]
        Windows7 = 1,
        [ModuleType(ModuleType = ModuleType.RQM, ResourceKey = "RQM_OSWindows8", DisplayText = "Windows8")]
        Windows8 = 2,
        [ModuleType(ModuleType = ModuleType.RQM, ResourceKey = "RQM_OSWindows10", DisplayText = "Windows10")]
        Windows10 = 4,
        [ModuleType(ModuleType = ModuleType.RQM, ResourceKey = "RQM_OSWindows11", DisplayText = "Windows11")]
        Windows11 = 8,
        /// <summary>
        /// Windows16, Windows19 and Windows22 are displayed as Windows server 2016, 2019 and 2022.
        /// </summary>
        [ModuleType(ModuleType = ModuleType.RQM, ResourceKey = "RQM_OSWindows2016", DisplayText = "Windows server 2016")]
             Windows16 = 16,
        [ModuleType(ModuleType = ModuleType.RQM, ResourceKey = "RQM_OSWindows2019", DisplayText = "Windows server 2019")]
        Windows19 = 32,
        [ModuleType(ModuleType = ModuleType.RQM, ResourceKey = "RQM_OSWindows2022", DisplayText = "Windows server 2022")]
        Windows22 = 64,
        [ModuleType(ModuleType = ModuleType.RQM, ResourceKey = "RQM_MacOS", DisplayText = "Mac OS")]
        MacOS = 128,
        /// <summary>
        /// The four members from WindowsServer2008 onward carry no ModuleType attribute, unlike
        /// Windows7 through MacOS.
        /// </summary>
        WindowsServer2008 = 256,
        WindowsServer2008R2 = 512,
        WindowsServer2012 = 1024,
        Windows81 = 2048,
    }
}
