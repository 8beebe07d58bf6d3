/*
 * SMTP authentication methods. Each is fixed to a number and to an XmlEnum string of that number,
 * so XML holds digits rather than member names.
 */
namespace DalvoZa.Common;

using System;
using System.Xml.Serialization;

[Serializable]
public enum SendMailAuthType
{
    /// <summary>
    /// Because None is -1, default(SendMailAuthType) is AuthAuto (0), not None. None also carries
    /// no display attribute.
    /// </summary>
    [XmlEnum("-1")]
    None = -1,

    [ModuleType(DisplayText = "AuthAuto", ResourceKey = "SendMailAuthType_AuthAuto")]
    [XmlEnum("0")]
    AuthAuto = 0,

    [ModuleType(DisplayText = "AuthLogin", ResourceKey = "SendMailAuthType_AuthLogin")]
    [XmlEnum("1")]
    AuthLogin = 1,

    [ModuleType(DisplayText = "AuthPlain", ResourceKey = "SendMailAuthType_AuthPlain")]
    [XmlEnum("2")]
    AuthPlain = 2,

    /// <summary>
    /// XmlSerializer writes AuthCRAM5 as "3". Renaming a member leaves stored XML readable, but
    /// changing one of these strings breaks reading it.
    /// </summary>
    [ModuleType(DisplayText = "AuthCRAM5", ResourceKey = "SendMailAuthType_AuthCRAM5")]
    [XmlEnum("3")] AuthCRAM5 = 3,

    [ModuleType(DisplayText = "AuthNTLM", ResourceKey = "SendMailAuthType_AuthNTLM")]
    [XmlEnum("4")]
    AuthNTLM = 4,

    [ModuleType(DisplayText = "AuthMSN", ResourceKey = "SendMailAuthType_AuthMSN")]
    [XmlEnum("5")]
    AuthMSN = 5,

    [ModuleType(DisplayText = "XOAUTH2", ResourceKey = "SendMailAuthType_XOAUTH2")]
    [XmlEnum("6")]
    XOAUTH2 = 6
}
