/*
 * Defines how fields and lists are shown. DisplayList picks number or name, while DisplayOption
 * adds combined forms, notes sources and user validation choices, most of them with a
 * ModuleTypeAttribute caption and resource key as well as a Description text. Several upper-case
 * names are aliases of earlier members.
 */
using System;
using System.ComponentModel;

namespace DalvoZa.Common
{
    /// <summary>
    /// DisplayList uses the same 1 and 2 as DisplayOption.Number and Name, so casting 1 or 2 from
    /// one enum to the other lands on the member with the same name.
    /// </summary>
    [Serializable]
    public enum DisplayList
    {
        Number = 1,
        Name = 2
    }

    [Serializable]
    public enum DisplayOption
    {
        /// <summary>
        /// Members 1 to 4 are tagged for the BillingField module, 5 and 6 for Notes, 8, 9, 11 and
        /// 12 for Tasks, and 7 and 10 for all modules.
        /// </summary>
        [ModuleTypeAttribute(DisplayText = "Number", ModuleType = ModuleType.BillingField, ResourceKey = "EQ_Number")]
        [Description("Number")]
        Number = 1, // Field.Number


        [ModuleTypeAttribute(DisplayText = "Name", ModuleType = ModuleType.BillingField, ResourceKey = "EQ_Name")]
        [Description("Name")]
        Name = 2, // Field.Name


        [ModuleTypeAttribute(DisplayText = "Number(Name)", ModuleType = ModuleType.BillingField, ResourceKey = "EQ_NumberName")]
        [Description("Number(Name)")]
        Number_Name = 3, // Field.Number + " - " + Field.Name

        [ModuleTypeAttribute(DisplayText = "Name(Number)", ModuleType = ModuleType.BillingField, ResourceKey = "EQ_NameNumber")]
        [Description("Name(Number)")]
        Name_Number = 4, // Field.Name + " - " + Field.Number

        [Description("Global notes list")]
        [ModuleTypeAttribute(DisplayText = "Global notes list", ModuleType = ModuleType.Notes, ResourceKey = "EQ_GlobalNotes")]
        GlobalNotesList = 5,

        [Description("Text field")]
        [ModuleTypeAttribute(DisplayText = "Text field", ModuleType = ModuleType.Notes, ResourceKey = "EQ_TextField")]
        TextField = 6,

        [ModuleTypeAttribute(DisplayText = "All", ModuleType = ModuleType.All, ResourceKey = "EQ_All")]
        [Description("All")]
        All = 7,


        /// <summary>
        /// Description and DisplayText differ in case here ("Valid Password" and "Valid password"),
        /// so the text shown depends on which attribute the caller reads.
        /// </summary>
        [ModuleTypeAttribute(DisplayText = "Valid password", ModuleType = ModuleType.Tasks, ResourceKey = "EQ_ValidPassword")]
        [Description("Valid Password")]
        ValidPassword = 8,


        [ModuleTypeAttribute(DisplayText = "Valid pin", ModuleType = ModuleType.Tasks, ResourceKey = "EQ_ValidPin")]
        [Description("Valid Pin")]
        ValidPin = 9,

        [ModuleTypeAttribute(DisplayText = "All abacus users", ModuleType = ModuleType.All, ResourceKey = "EQ_AllAbacusUsers")]
        [Description("All abacus users")]
        AllAbacusUsers = 10, 

        [ModuleTypeAttribute(DisplayText = "Valid Password-Abacus users", ModuleType = ModuleType.Tasks, ResourceKey = "EQ_ValidPasswordAbacusUsers")]
        [Description("Valid Password-Abacus users")]
        ValidPassword_Abacususers = 11, 

        [ModuleTypeAttribute(DisplayText = "Valid Pin-Abacus users", ModuleType = ModuleType.Tasks, ResourceKey = "EQ_ValidPinAbacusUsers")]
        [Description("Valid Pin-Abacus users")]
        ValidPin_Abacususers = 12, 

        /// <summary>
        /// Unused is 0, the enum's default, and has only a Description, so code reading
        /// ModuleTypeAttribute finds none for it.
        /// </summary>
        [Description("Unused")]
        Unused = 0,
        /// <summary>
        /// The upper-case names are aliases: NUMBER is 1, NAME is 2, NUMBERANDNAME and
        /// BOTH_NUMBERNAME are 3, and NAMEANDNUMBER and BOTH_NAMENUMBER are 4, so turning 3 into
        /// text may give any of its three names.
        /// </summary>
        NUMBER = Number,
        NAME = Name,
        NUMBERANDNAME = Number_Name,
        NAMEANDNUMBER = Name_Number,
        BOTH_NUMBERNAME = Number_Name,
        BOTH_NAMENUMBER = Name_Number
    }

}
