/*
 * Kinds of data import, each tagged with a ModuleType attribute and an XmlEnum whose text is the
 * member's number, so XML holds "6" for Users rather than the name. Members 0 to 6 belong to the
 * Tasks module, and Root, Child and RootMaster belong to BillingField.
 */
using System;
using System.Xml.Serialization;

namespace DalvoZa.Common
{
    [Serializable]
    public enum DataImportTypes
    {
        [ModuleType(DisplayText = "None", ModuleType = ModuleType.Tasks, ResourceKey = "None")][XmlEnum("0")]
        None = 0,

        [ModuleType(DisplayText = "Activity", ModuleType = ModuleType.Tasks, ResourceKey = "Activity")][XmlEnum("1")]
        Activity = 1,

        [ModuleType(DisplayText = "Clients", ModuleType = ModuleType.Tasks, ResourceKey = "Clients")][XmlEnum("2")]
        Clients = 2,

        [ModuleType(DisplayText = "Media", ModuleType = ModuleType.Tasks, ResourceKey = "Media")][XmlEnum("3")]
        Media = 3,

        [ModuleType(DisplayText = "Notes", ModuleType = ModuleType.Tasks, ResourceKey = "Notes")][XmlEnum("4")]
        Notes = 4,

        [ModuleType(DisplayText = "Page sizes", ModuleType = ModuleType.Tasks, ResourceKey = "PageSizes")][XmlEnum("5")]
        PageSizes = 5,

        [ModuleType(DisplayText = "Users", ModuleType = ModuleType.Tasks, ResourceKey = "Users")][XmlEnum("6")]
        Users = 6,

        /// <summary>
        /// The billing field order here is Root 7, Child 8, RootMaster 9, the reverse of
        /// DataExportTaskType's 5, 4, 3. An integer cast between the two picks a different member,
        /// and 7, 8 and 9 have no counterpart there at all.
        /// </summary>
        [ModuleType(DisplayText = "Root", ModuleType = ModuleType.BillingField, ResourceKey = "Root")]
        [XmlEnum("7")]
        Root = 7,

        [ModuleType(DisplayText = "Child", ModuleType = ModuleType.BillingField, ResourceKey = "Child")]
        [XmlEnum("8")]
        Child = 8,

        [ModuleType(DisplayText = "RootMaster", ModuleType = ModuleType.BillingField, ResourceKey = "RootMaster")]
        [XmlEnum("9")]
        RootMaster = 9
    }
}
