/*
 * Lists the landing page choices for a device and the methods used to read equipment meters. Each
 * member carries a ModuleTypeAttribute tagged for the Device module with a caption and a resource
 * key.
 */
using System;

namespace DalvoZa.Common
{
    [Serializable]
    public enum DeviceLandingPageType
    {
        /// <summary>
        /// Default is 0, so an unset DeviceLandingPageType falls on it; the landing pages run from
        /// 0 to 7 with no gaps.
        /// </summary>
        [ModuleTypeAttribute(DisplayText = "Default", ModuleType = ModuleType.Device, ResourceKey = "DLP_Default")]
        Default = 0,
        [ModuleTypeAttribute(DisplayText = "Home", ModuleType = ModuleType.Device, ResourceKey = "DLP_Home")]
        Home = 1,
        [ModuleTypeAttribute(DisplayText = "Print Retrieval", ModuleType = ModuleType.Device, ResourceKey = "DLP_PrintRetrieval")]
        PrintRetrieval = 2,
        /// <summary>
        /// The captions use "MELLATIA" while the member names use "Mellatia".
        /// </summary>
        [ModuleTypeAttribute(DisplayText = "Print from MELLATIA", ModuleType = ModuleType.Device, ResourceKey = "DLP_PrintFromMELLATIA")]
        PrintFromMellatia =3,
        [ModuleTypeAttribute(DisplayText = "Scan to Email", ModuleType = ModuleType.Device, ResourceKey = "DLP_ScanToEmail")]
        ScanToEmail =4 ,
        [ModuleTypeAttribute(DisplayText = "Scan to Network", ModuleType = ModuleType.Device, ResourceKey = "DLP_ScanToNetwork")]
        ScanToNetwork = 5,
        [ModuleTypeAttribute(DisplayText = "Scan to MELLATIA", ModuleType = ModuleType.Device, ResourceKey = "DLP_ScanToMELLATIA")]
        ScanToMellatia =6,
        [ModuleTypeAttribute(DisplayText = "Function", ModuleType = ModuleType.Device, ResourceKey = "DLP_Function")]
        Function = 7,
    }

    /// <summary>
    /// Unlike DeviceLandingPageType, this enum has no [Serializable] attribute, and its resource
    /// keys use the enum name as a prefix rather than a short prefix such as "DLP_".
    /// </summary>
    public enum EquipmentMeterReadMethods
    {
        /// <summary>
        /// Meter read methods run from 0 to 7; None at 0 is the default and Others at 7 comes last.
        /// </summary>
        [ModuleTypeAttribute(DisplayText = "None", ModuleType = ModuleType.Device, ResourceKey = "EquipmentMeterReadMethods_None")]
        None = 0,
        [ModuleTypeAttribute(DisplayText = "SNMP", ModuleType = ModuleType.Device, ResourceKey = "EquipmentMeterReadMethods_SNMP")]
        SNMP = 1,
        [ModuleTypeAttribute(DisplayText = "WEB", ModuleType = ModuleType.Device, ResourceKey = "EquipmentMeterReadMethods_WEB")]
        WEB = 2,
        [ModuleTypeAttribute(DisplayText = "WEBXML", ModuleType = ModuleType.Device, ResourceKey = "EquipmentMeterReadMethods_WEBXML")]
        WEBXML = 3,
        [ModuleTypeAttribute(DisplayText = "WEBLOGIN", ModuleType = ModuleType.Device, ResourceKey = "EquipmentMeterReadMethods_WEBLOGIN")]
        WEBLOGIN = 4,
        [ModuleTypeAttribute(DisplayText = "AGENT", ModuleType = ModuleType.Device, ResourceKey = "EquipmentMeterReadMethods_AGENT")]
        AGENT = 5,
        [ModuleTypeAttribute(DisplayText = "CONTROLLER", ModuleType = ModuleType.Device, ResourceKey = "EquipmentMeterReadMethods_CONTROLLER")]
        CONTROLLER = 6,
        [ModuleTypeAttribute(DisplayText = "Others", ModuleType = ModuleType.Device, ResourceKey = "EquipmentMeterReadMethods_Others")]
        Others = 7
    }
}
