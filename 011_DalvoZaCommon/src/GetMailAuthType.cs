namespace DalvoZa.Common
{
    using System;
    using System.Xml.Serialization;

    /// <remarks/>
    [Serializable]
    public enum GetMailAuthType
    {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("-1")]
        None = -1,

        /// <remarks/>
        [ModuleTypeAttribute(DisplayText = "AuthLogin", ResourceKey = "GetMailAuthType_AuthLogin")]
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        AuthLogin = 0,

        /// <remarks/>
        [ModuleTypeAttribute(DisplayText = "AuthCRAM5", ResourceKey = "GetMailAuthType_AuthCRAM5")]
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        AuthCRAM5 = 1,

        /// <remarks/>
        [ModuleTypeAttribute(DisplayText = "AuthNTLM", ResourceKey = "GetMailAuthType_AuthNTLM")]
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        AuthNTLM = 2,

        /// <remarks/>
        [ModuleTypeAttribute(DisplayText = "AuthXOAUTH2", ResourceKey = "GetMailAuthType_AuthXOAUTH2")]
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        AuthXOAUTH2 = 3,
    }
}
