/*
 * Mail provider presets numbered -1 to 5. Each has an XmlEnum string equal to its number and a
 * display text naming the service and transport.
 */
namespace DalvoZa.Common;

using System;
using System.Xml.Serialization;

/// <summary>
/// Defines email protocols presets. Each preset row may contain different protocol
/// and different connect and auth types.
/// </summary>
[Serializable]
public enum SendMailProvider
{
    /// <summary>
    /// Because None is -1, an unset field reads as OutlookOffice365WithSmtp (0), not None.
    /// </summary>
    [XmlEnum("-1")]
    None = -1,

    [ModuleType(DisplayText = "Outlook on Office365 with Smtp", ResourceKey = "SendMailProvider_OutlookOffice365WithSmtp")]
    [XmlEnum("0")]
    OutlookOffice365WithSmtp = 0,

    /// <summary>
    /// This is the only preset whose display text names OAuth2.0 and Exchange Server.
    /// </summary>
    [ModuleType(DisplayText = "Outlook on Office365 OAuth2.0 with Exchange Server", ResourceKey = "SendMailProvider_OutlookOffice365WithOAuthAndEws")]
    [XmlEnum("1")]
    OutlookOffice365WithOAuthAndEws = 1,

    [ModuleType(DisplayText = "Hotmail/Outlook.com with Smtp", ResourceKey = "SendMailProvider_HotmailOrOutlookDotComWithSmtp")]
    [XmlEnum("2")]
    HotmailOrOutlookDotComWithSmtp = 2,

    [ModuleType(DisplayText = "Gmail with Smtp", ResourceKey = "SendMailProvider_GmailWithSmtp")]
    [XmlEnum("3")]
    GmailWithSmtp = 3,

    [ModuleType(DisplayText = "Yahoo Mail with Smtp", ResourceKey = "SendMailProvider_YahooMailWithSmtp")]
    [XmlEnum("4")]
    YahooMailWithSmtp = 4,

    /// <summary>
    /// The Custom Corporate Domain display text names neither a service nor a transport, unlike the
    /// presets above.
    /// </summary>
    [ModuleType(DisplayText = "Custom Corporate Domain", ResourceKey = "SendMailProvider_CustomCorporateDomain")]
    [XmlEnum("5")]
    CustomCorporateDomain = 5
}
