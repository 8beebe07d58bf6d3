/*
 * Lists the fields a filter condition can test, numbered 0 to 35 without gaps. Members 0 to 15
 * carry XmlEnumAttribute, so XmlSerializer writes them as number strings such as "7". From
 * Equipment (16) on there is none, so the member name itself is written, and renaming one changes
 * what is stored. Members with ModuleTypeAttribute carry a display text and resource key under the
 * Activities module. None, the six billing fields, Provider_Key and several later members have
 * none.
 */
namespace DalvoZa.Common
{
    using System;
    using System.Xml.Serialization;

    /// <remarks/>
    [Serializable]
    public enum FilterConditionType
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        None = 0,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        BillingField_1 = 1,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        BillingField_2 = 2,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        BillingField_3 = 3,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("4")]
        BillingField_4 = 4,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("5")]
        BillingField_5 = 5,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("6")]
        BillingField_6 = 6,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("7")]
        [ModuleTypeAttribute(DisplayText = "Job status", ModuleType = ModuleType.Activities, ResourceKey = "Jobstatus")]
        JobStatus = 7,
        /// <remarks/>
        [ModuleTypeAttribute(DisplayText = "Devices", ModuleType = ModuleType.Activities, ResourceKey = "Filter_Device")]
        [System.Xml.Serialization.XmlEnumAttribute("8")]
        Devices = 8,
        /// <remarks/>
        [ModuleTypeAttribute(DisplayText = "Users", ModuleType = ModuleType.Activities, ResourceKey = "Filter_Users")]
        [System.Xml.Serialization.XmlEnumAttribute("9")]
        Users = 9,
        /// <remarks/>
        [ModuleTypeAttribute(DisplayText = "Departments", ModuleType = ModuleType.Activities, ResourceKey = "Filter_Departments")]
        [System.Xml.Serialization.XmlEnumAttribute("10")]
        Departments = 10,
        /// <remarks/>
        [ModuleTypeAttribute(DisplayText = "Print from", ModuleType = ModuleType.Activities, ResourceKey = "Filter_PrintFrom")]
        [System.Xml.Serialization.XmlEnumAttribute("11")]
        Print_From = 11,
        /// <remarks/>
        [ModuleTypeAttribute(DisplayText = "Media", ModuleType = ModuleType.Activities, ResourceKey = "Filter_Media")]
        [System.Xml.Serialization.XmlEnumAttribute("12")]
        Media = 12,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("13")]
        [ModuleTypeAttribute(DisplayText = "Billing code", ModuleType = ModuleType.Activities, ResourceKey = "Filter_BillingCode")]
        Billing_Code = 13,
        /// <remarks/>
        [ModuleTypeAttribute(DisplayText = "Location key", ModuleType = ModuleType.Activities, ResourceKey = "Filter_LocationKey")]
        [System.Xml.Serialization.XmlEnumAttribute("14")]
        Location_Key = 14,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("15")]
        Provider_Key = 15,
        /// <remarks/>
        [ModuleTypeAttribute(DisplayText = "Device", ModuleType = ModuleType.Activities, ResourceKey = "Filter_Equipment")]
        Equipment = 16,
        /// <summary>
        /// Value 17, written to XML as "Modifyby"; its display text reads "Modify by".
        /// </summary>
        [ModuleTypeAttribute(DisplayText = "Modify by", ModuleType = ModuleType.Activities, ResourceKey = "ActivityFilter_ModifyBy")]
        Modifyby = 17,
        /// <summary>
        /// No ModuleTypeAttribute, so value 18 carries no display text or resource key.
        /// </summary>
        BillingFieldManager = 18,
        /// <summary>
        /// Value 19, written to XML by name as "TrackingSource".
        /// </summary>
        [ModuleTypeAttribute(DisplayText = "Tracking source", ModuleType = ModuleType.Activities, ResourceKey = "ActivityFilter_TrackingSourcLabel")]
        TrackingSource = 19,
        /// <summary>
        /// Value 20, again without display text or resource key.
        /// </summary>
        BillingStatus = 20,
        /// <summary>
        /// Value 21, displayed as "Activity type".
        /// </summary>
        [ModuleTypeAttribute(DisplayText = "Activity type", ModuleType = ModuleType.Activities, ResourceKey = "ActivityFilter_ActivityType")]
        ActivityType = 21,
        /// <summary>
        /// Values 22 and 23 are shown as "Project manager" and "Project client".
        /// </summary>
        [ModuleTypeAttribute(DisplayText = "Project manager", ModuleType = ModuleType.Activities, ResourceKey = "ActivityFilter_ProjectManager")]
        ProjectManager = 22,
        [ModuleTypeAttribute(DisplayText = "Project client", ModuleType = ModuleType.Activities, ResourceKey = "ActivityFilter_ProjectClient")]
        ProjectClient = 23,
        /// <summary>
        /// Serialized as "ActivityMode" but displayed as "Print mode", so the shown label and the
        /// stored name differ.
        /// </summary>
        [ModuleTypeAttribute(DisplayText = "Print mode", ModuleType = ModuleType.Activities, ResourceKey = "ActivityFilter_ActivityMode")]
        ActivityMode = 24,
        /// <summary>
        /// From here to ReviewedBy (35) no member has ModuleTypeAttribute, so these values get no
        /// display text or resource key and serialize by name.
        /// </summary>
        JobName = 25,
        Pricing = 26,
        TrackingMode = 27,
        Notes = 28,
        ActivityDate = 29,
        OutputCategory = 30,
        PrintByFirstName = 31,
        PrintByLastName = 32,
        ModifyDate = 33,
        ReviewComments = 34,
        /// <summary>
        /// Last value, 35; a member appended after it would take 36 to keep the numbering
        /// continuous.
        /// </summary>
        ReviewedBy = 35
    }
}
