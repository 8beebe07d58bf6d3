namespace DalvoZa.Common
{
    using System;
    using System.Xml.Serialization;

    /// <remarks/>
    [Serializable]
    public enum HostNameTypeEnum
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        MachineName = 1,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        IPAddress = 2,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        FQDN = 3,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("4")]
        DomainAlias = 4,
        /// <summary>Same as MachineName (the name ServerSettingsReader uses); not written to XML.</summary>
        [System.Xml.Serialization.XmlIgnore]
        ComputerName = MachineName
    }
}
