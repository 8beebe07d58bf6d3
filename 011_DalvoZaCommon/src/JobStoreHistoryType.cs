/*
 * History options tagged for the Log module, each serialized by XmlSerializer as its own numeric
 * string.
 */
using System.Xml.Serialization;
namespace DalvoZa.Common {
    public enum JobStoreHistoryType {
        [ModuleType(ModuleType = ModuleType.Log, DisplayText = "None", ResourceKey = "")]
        [XmlEnum(Name = "0")]
        None = 0,
        [ModuleType(ModuleType = ModuleType.Log, DisplayText = "Latest record", ResourceKey = "")]
        [XmlEnum(Name = "1")]
        LatestRecord = 1,
        /// <summary>
        /// SelectedUser is displayed as "User-wise latest record", and every resource key here is
        /// empty.
        /// </summary>
        [ModuleType(ModuleType = ModuleType.Log, DisplayText = "User-wise latest record", ResourceKey = "")]
        [XmlEnum(Name = "2")]
        SelectedUser = 2,
    }
}
