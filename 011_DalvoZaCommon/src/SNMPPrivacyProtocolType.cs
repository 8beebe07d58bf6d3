/*
 * SNMP privacy cipher choices numbered 0 to 5 by position, each with a display text and a resource
 * key.
 */
namespace DalvoZa.Common;

using System;

[Serializable]
public enum SNMPPrivacyProtocolType
{
    /// <summary>
    /// Unlike the authentication enum, None here carries an attribute, so it has display text of
    /// its own.
    /// </summary>
    [ModuleType(DisplayText = "None", ResourceKey = "SNMPPrivacyProtocolType_None")]
    None = 0,

    [ModuleType(DisplayText = "DES", ResourceKey = "SNMPPrivacyProtocolType_DES")]
    DES,

    [ModuleType(DisplayText = "TrippleDES", ResourceKey = "SNMPPrivacyProtocolType_TrippleDES")]
    TrippleDES,

    [ModuleType(DisplayText = "AES", ResourceKey = "SNMPPrivacyProtocolType_AES")]
    AES,

    [ModuleType(DisplayText = "AES192", ResourceKey = "SNMPPrivacyProtocolType_AES192")]
    AES192,

    [ModuleType(DisplayText = "AES256", ResourceKey = "SNMPPrivacyProtocolType_AES256")]
    AES256,
}
