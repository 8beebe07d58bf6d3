/*
 * SMTP connection security modes numbered -1 to 4, with matching XmlEnum strings so that XML
 * stores the number.
 */
namespace DalvoZa.Common;

using System;
using System.Xml.Serialization;

/// <summary>
/// Defines SMTP SSLCommandMode properties.
/// </summary>
[Serializable]
public enum SendMailConnectType
{
    /// <summary>
    /// At -1, None is not the default; an unset field reads as ConnectNormal (0).
    /// </summary>
    [XmlEnum("-1")]
    None = -1,

    [ModuleType(DisplayText = "ConnectNormal", ResourceKey = "SendMailConnectType_ConnectNormal")]
    [XmlEnum("0")]
    ConnectNormal = 0,

    [ModuleType(DisplayText = "ConnectSSLAuto", ResourceKey = "SendMailConnectType_ConnectSSLAuto")]
    [XmlEnum("1")]
    ConnectSSLAuto = 1,

    [ModuleType(DisplayText = "ConnectSTARTTLS", ResourceKey = "SendMailConnectType_ConnectSTARTTLS")]
    [XmlEnum("2")]
    ConnectSTARTTLS = 2,

    [ModuleType(DisplayText = "ConnectDirectSSL", ResourceKey = "SendMailConnectType_ConnectDirectSSL")]
    [XmlEnum("3")]
    ConnectDirectSSL = 3,

    /// <summary>
    /// A stored "4" deserializes to ConnectTryTLS; a string without a matching XmlEnum makes
    /// XmlSerializer throw.
    /// </summary>
    [ModuleType(DisplayText = "ConnectTryTLS", ResourceKey = "SendMailConnectType_ConnectTryTLS")]
    [XmlEnum("4")]
    ConnectTryTLS = 4
}
