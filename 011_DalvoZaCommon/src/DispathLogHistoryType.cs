/*
 * Chooses which dispatch log history is kept. XmlEnum makes XML serialization write each member as
 * its number, "0", "1" or "2", instead of its name, and every ResourceKey is empty, so only
 * DisplayText gives a caption.
 */
using System;
using System.Xml.Serialization;

namespace DalvoZa.Common
{
    [Serializable]
    public enum DispathLogHistoryType
    {
        [XmlEnum("0")]
        [ModuleTypeAttribute(DisplayText = "None", ModuleType = ModuleType.Log, ResourceKey = "")]
        None = 0,

        [XmlEnum("1")]
        [ModuleTypeAttribute(DisplayText = "Last failed user", ModuleType = ModuleType.Log, ResourceKey = "")]
        LastFailedUser = 1,

        [XmlEnum("2")]
        [ModuleTypeAttribute(DisplayText = "User-specific", ModuleType = ModuleType.Log, ResourceKey = "")]
        SelectedUser = 2
    };
}
