/*
 * Ways a manager field value is expressed, each serialized by XmlSerializer as its own number.
 */
namespace DalvoZa.Common {
    using System;
    using System.Xml.Serialization;

    [Serializable()]
    public enum ManagerFieldValueType {
        [XmlEnum(Name = "1")]
        [ModuleType(DisplayText = "User name", ModuleType = ModuleType.Tasks, ResourceKey = "")]
        UserName = 1,
        [XmlEnum(Name = "2")]
        [ModuleType(DisplayText = "First name last name", ModuleType = ModuleType.Tasks, ResourceKey = "")]
        FirstNameLastName = 2,
        /// <summary>
        /// ID has an XmlEnum name but no ModuleType attribute, unlike the other two members.
        /// </summary>
        [XmlEnum(Name = "3")]
        ID = 3
    }
}
