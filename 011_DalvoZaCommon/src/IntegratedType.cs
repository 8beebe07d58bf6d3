/*
 * Yes/No flag for the Tasks module, serialized as "N" or "Y". Values start at 1, so the default 0
 * names no member.
 */
using System;
using System.Xml.Serialization;
namespace DalvoZa.Common
{
    [Serializable()]
    public enum IntegratedType
    {
        [XmlEnum(Name = "N")]
        [ModuleType(ModuleType = ModuleType.Tasks, DisplayText = "No", ResourceKey = "No")]
        No = 1,
        [XmlEnum(Name = "Y")]
        [ModuleType(ModuleType = ModuleType.Tasks, DisplayText = "Yes", ResourceKey = "Yes")]
        Yes = 2,
    }


}
