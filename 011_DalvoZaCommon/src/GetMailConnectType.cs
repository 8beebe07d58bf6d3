namespace DalvoZa.Common
{
    using System;
    using System.Xml.Serialization;

    /// <remarks/>
    [Serializable]
    public enum GetMailConnectType
    {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("-1")]
        None = -1,

        /// <remarks/>
        [ModuleTypeAttribute(DisplayText = "ConnectSSLAuto", ResourceKey = "GetMailConnectType_ConnectSSLAuto")]
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        ConnectSSLAuto = 0,

        /// <remarks/>
        [ModuleTypeAttribute(DisplayText = "ConnectSSL", ResourceKey = "GetMailConnectType_ConnectSSL")]
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        ConnectSSL = 1,

        /// <remarks/>
        [ModuleTypeAttribute(DisplayText = "ConnectTLS", ResourceKey = "GetMailConnectType_ConnectTLS")]
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        ConnectTLS = 2,
    }
}
