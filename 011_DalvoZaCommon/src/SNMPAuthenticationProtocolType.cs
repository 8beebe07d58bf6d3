/*
 * SNMP authentication hash choices numbered 0 to 3; each member other than None has a display text
 * and a resource key.
 */
namespace DalvoZa.Common;

using System;

[Serializable]
public enum SNMPAuthenticationProtocolType
{
    None = 0,

    [ModuleType(DisplayText = "MD5", ResourceKey = "SNMPAuthenticationProtocolType_MD5")]
    MD5,

    [ModuleType(DisplayText = "SHA", ResourceKey = "SNMPAuthenticationProtocolType_SHA")]
    SHA,

    [ModuleType(DisplayText = "SHA256", ResourceKey = "SNMPAuthenticationProtocolType_SHA256")]
    SHA256,
}
