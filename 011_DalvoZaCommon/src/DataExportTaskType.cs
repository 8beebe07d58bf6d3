/*
 * Kinds of data export task. Each XmlEnum writes the member's number as its XML text, so
 * serialized values are digits such as "3" and stay the same if a member is renamed.
 */
using System;
using System.Xml.Serialization;

namespace DalvoZa.Common
{
    [Serializable]
    public enum DataExportTaskType
    {
        [XmlEnum("0")]
        [ModuleTypeAttribute(DisplayText = "None", ResourceKey = "None")]
        None = 0,

        [XmlEnum("1")]
        [ModuleType(DisplayText = "Activity", ResourceKey = "DataExportTaskType_Activity")]
        Activity = 1,

        [XmlEnum("2")]
        [ModuleType(DisplayText = "Users", ResourceKey = "DataExportTaskType_Users")]
        Users = 2,

        /// <summary>
        /// These three billing field values differ from DataImportTypes, where Root is 7 and
        /// RootMaster is 9, so convert between the two enums by name, not by integer.
        /// </summary>
        [XmlEnum("3")]
        [ModuleType(DisplayText = "RootMaster", ModuleType = ModuleType.BillingField)]
        RootMaster = 3,

        [XmlEnum("4")]
        [ModuleType(DisplayText = "Child", ModuleType = ModuleType.BillingField)]
        Child = 4,

        [XmlEnum("5")]
        [ModuleType(DisplayText = "Root", ModuleType = ModuleType.BillingField)]
        Root = 5
    }
}
