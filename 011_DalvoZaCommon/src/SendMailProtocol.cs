/*
 * Mail protocols whose XmlEnum strings mirror their numbers, so XML holds -1 to 3 rather than
 * names.
 */
namespace DalvoZa.Common;

using System;
using System.Xml.Serialization;

/// <summary>
/// Defines email protocols.
/// </summary>
[Serializable]
public enum SendMailProtocol
{
    /// <summary>
    /// Since None is -1, an unset field reads as SMTP (0).
    /// </summary>
    [XmlEnum("-1")]
    None = -1,

    [ModuleType(DisplayText = "SMTP", ResourceKey = "SendMailProtocol_SMTP")]
    [XmlEnum("0")]
    SMTP = 0,

    [ModuleType(DisplayText = "ExchangeEWS", ResourceKey = "SendMailProtocol_ExchangeEWS")]
    [XmlEnum("1")]
    ExchangeEWS = 1,

    [ModuleType(DisplayText = "ExchangeWebDav", ResourceKey = "SendMailProtocol_ExchangeWebDav")]
    [XmlEnum("2")]
    ExchangeWebDav = 2,

    /// <summary>
    /// GmailApi at 3 is the highest value, so a new protocol would take 4 with a matching XmlEnum
    /// string.
    /// </summary>
    [ModuleType(DisplayText = "GmailApi", ResourceKey = "SendMailProtocol_GmailApi")]
    [XmlEnum("3")]
    GmailApi = 3
}
