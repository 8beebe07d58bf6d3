/*
 * Preset mail providers, each pairing a provider with Imap or Pop3 in its display text, plus None
 * and a custom corporate domain. Each member maps to an XML string equal to its number. No member
 * has value 2, so a "2" in XML matches nothing, and XmlSerializer rejects it when reading. Every
 * member between None and Pop3 carries a display text and resource key.
 */
namespace DalvoZa.Common
{
    using System;
    using System.Xml.Serialization;

    /// <remarks/>
    [Serializable]
    public enum GetMailProvider
    {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("-1")]
        None = -1,

        /// <remarks/>
        [ModuleTypeAttribute(DisplayText = "Outlook on Office365 with Imap", ResourceKey = "GetMailProvider_OutlookOffice365WithImap")]
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        OutlookOffice365WithImap = 0,

        /// <remarks/>
        [ModuleTypeAttribute(DisplayText = "Outlook on Office365 with Pop3", ResourceKey = "GetMailProvider_OutlookOffice365WithPop3")]
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        OutlookOffice365WithPop3 = 1,

        /// <remarks/>
        [ModuleTypeAttribute(DisplayText = "Hotmail/Outlook.com with Imap", ResourceKey = "GetMailProvider_HotmailOrOutlookDotComWithImap")]
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        HotmailOrOutlookDotComWithImap = 3,

        /// <remarks/>
        [ModuleTypeAttribute(DisplayText = "Hotmail/Outlook.com with Pop3", ResourceKey = "GetMailProvider_HotmailOrOutlookDotComWithPop3")]
        [System.Xml.Serialization.XmlEnumAttribute("4")]
        HotmailOrOutlookDotComWithPop3 = 4,

        /// <remarks/>
        [ModuleTypeAttribute(DisplayText = "Gmail with Imap", ResourceKey = "GetMailProvider_GmailWithImap")]
        [System.Xml.Serialization.XmlEnumAttribute("5")]
        GmailWithImap = 5,

        /// <remarks/>
        [ModuleTypeAttribute(DisplayText = "Gmail with Pop3", ResourceKey = "GetMailProvider_GmailWithPop3")]
        [System.Xml.Serialization.XmlEnumAttribute("6")]
        GmailWithPop3 = 6,

        /// <remarks/>
        [ModuleTypeAttribute(DisplayText = "Yahoo Mail with Imap", ResourceKey = "GetMailProvider_YahooMailWithImap")]
        [System.Xml.Serialization.XmlEnumAttribute("7")]
        YahooMailWithImap = 7,

        /// <remarks/>
        [ModuleTypeAttribute(DisplayText = "Yahoo Mail with Pop3", ResourceKey = "GetMailProvider_YahooMailWithPop3")]
        [System.Xml.Serialization.XmlEnumAttribute("8")]
        YahooMailWithPop3 = 8,

        /// <remarks/>
        [ModuleTypeAttribute(DisplayText = "Custom Corporate Domain", ResourceKey = "GetMailProvider_CustomCorporateDomain")]
        [System.Xml.Serialization.XmlEnumAttribute("9")]
        CustomCorporateDomain = 9,
        /// <summary>
        /// Pop3 here is 10, while GetMailProtocol.Pop3 is 0, so casting between the two enums by
        /// number does not line them up. Unlike the providers above, it has no ModuleTypeAttribute
        /// and so no display text.
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("10")]
        Pop3 = 10,
    }
}
