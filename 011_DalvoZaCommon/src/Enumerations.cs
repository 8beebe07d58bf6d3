/*
 * Two serializable SNMP option enums, MD5 or SHA and DES or AES, tag each non-None value with
 * display text and a resource key.
 */
using System;

namespace DalvoZa.Common
{
    [Serializable]
    public enum SNMPEncryptionType
    {
        /// <summary>
        /// None has no ModuleType attribute, so it carries no display text or resource key.
        /// </summary>
        None,
        [ModuleType(DisplayText = "MD5", ResourceKey = "SNMPEncryptionType_MD5")]
        MD5,
        [ModuleType(DisplayText = "SHA", ResourceKey = "SNMPEncryptionType_SHA")]
        SHA
    }

    [Serializable]
    public enum SNMPPrivacyProviderType
    {
        /// <summary>
        /// Like the other enum, None here is left without display metadata.
        /// </summary>
        None,
        [ModuleType(DisplayText = "DES", ResourceKey = "SNMPPrivacyProviderType_DES")]
        DES,
        [ModuleType(DisplayText = "AES", ResourceKey = "SNMPPrivacyProviderType_AES")]
        AES
    }
}
