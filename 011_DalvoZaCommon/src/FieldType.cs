using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DalvoZa.Common
{
    /// <summary>
    /// None = 0 is the default; All and List are the other choices.
    /// </summary>
    public enum FieldValueType
    {
        None = 0,
        All = 1,
        List = 2
    }

    /// <summary>
    /// Unknown = 0 is the default. Values 8 to 10 follow the trailing comments' mapping to
    /// user-defined fields 1 to 3.
    /// </summary>
    [Serializable]
    public enum FieldType
    {
        [Description("Billing field")]
        BillingField = 1, // Fields table - BillingField
        [Description("Global notes")] // Fields table - GlobalComments
        GlobalComments = 2,
        [Description("Media")]
        Media = 3, // Fields table - Media
        [Description("Billing codes")]
        BillingTypeCode = 4, // Fields table - Billing Type Codes
        [Description("Department")]
        Department = 5, // Fields table - Department
        [Description("Client")]
        Client = 6, // Fields table - Client 
        [Description("Other")]
        Other = 7,
        [ModuleTypeAttribute(DisplayText = "UserName", ModuleType = ModuleType.Tasks, ResourceKey = "FieldType_UserName")]
        [Description("UserName")]
        UserName = 8,   // Fields table - Used Defined Field1, for MELLATIA users - UserName
        /// <summary>
        /// Password has no ModuleType attribute, so it will not show up in Tasks captions alongside
        /// UserName and PIN.
        /// </summary>
        [Description("Password")]
        Password = 9, // Fields table - Used Defined Field2, for MELLATIA users - Decrypted_Password 
        [ModuleTypeAttribute(DisplayText = "PIN", ModuleType = ModuleType.Tasks, ResourceKey = "FieldType_Pin")]
        [Description("PIN")]
        PIN = 10,    // Fields table - User Defined Field3, for MELLATIA users - PIN
        [Description("Unknown")]
        Unknown = 0,
        Billcodes = BillingTypeCode,
        Medialist = Media,
        Notes = GlobalComments
    };

    /// <summary>
    /// DropDown and Droplist are separate values, 2 and 3.
    /// </summary>
    [Serializable]
    public enum FieldSelectionType
    {
        None = 0,
        Text = 1,
        DropDown = 2,
        Droplist = 3,
        DatePicker = 4
    }

    /// <summary>
    /// None = 0 carries no caption; the other entries are lowercase in Description and capitalized
    /// in DisplayText.
    /// </summary>
    [Serializable]
    public enum FieldValidations
    {
        None = 0,
        [ModuleTypeAttribute(DisplayText = "Always", ModuleType = ModuleType.Tasks, ResourceKey = "FieldValidation_Always")]
        [Description("always")]
        Always = 1,
        [ModuleTypeAttribute(DisplayText = "Ondevice", ModuleType = ModuleType.Tasks, ResourceKey = "FieldValidation_OnDevice")]
        [Description("ondevice")]
        OnDevice = 2,
        [ModuleTypeAttribute(DisplayText = "No", ModuleType = ModuleType.Tasks, ResourceKey = "FieldValidation_NO")]
        [Description("no")]
        No = 3,
        Required = 4,
        Unique = 8
    };
}
