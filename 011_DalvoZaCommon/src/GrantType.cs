namespace DalvoZa.Common
{
    using System;
    using System.Xml.Serialization;

    /// <remarks/>
    [Serializable]
    public enum GrantType
    {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Password")]
        [ModuleTypeAttribute(DisplayText = "Password", ModuleType = ModuleType.Tasks, ResourceKey = "Password")]
        Password = 1,
    }
}
