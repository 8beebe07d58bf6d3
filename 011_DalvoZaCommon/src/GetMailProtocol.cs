/*
 * Mail retrieval protocols. Each member is written to XML as its number string, from "-1" for None
 * to "4". Every member but None and Ssl carries a display text and resource key.
 */
namespace DalvoZa.Common
{
    using System;
    using System.Xml.Serialization;

    /// <remarks/>
    [Serializable]
    public enum GetMailProtocol
    {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("-1")]
        None = -1,

        /// <remarks/>
        [ModuleTypeAttribute(DisplayText = "Pop3", ResourceKey = "GetMailProtocol_Pop3")]
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Pop3 = 0,

        /// <remarks/>
        [ModuleTypeAttribute(DisplayText = "Imap4", ResourceKey = "GetMailProtocol_Imap4")]
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Imap4 = 1,

        /// <remarks/>
        [ModuleTypeAttribute(DisplayText = "ExchangeEWS", ResourceKey = "GetMailProtocol_ExchangeEWS")]
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        ExchangeEWS = 2,

        /// <remarks/>
        [ModuleTypeAttribute(DisplayText = "ExchangeWebDAV", ResourceKey = "GetMailProtocol_ExchangeWebDAV")]
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        ExchangeWebDAV = 3,
        /// <summary>
        /// Ssl has no ModuleTypeAttribute, so it has no display text or resource key, yet it still
        /// round-trips through XML as "4".
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("4")]
        Ssl = 4,
    }
}
