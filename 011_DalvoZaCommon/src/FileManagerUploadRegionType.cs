/*
 * Upload region kinds written to XML as "0", "1" and "2", so renaming a member does not change
 * stored values.
 */
namespace DalvoZa.Common
{
    using System;
    using System.Xml.Serialization;

    /// <remarks/>
    [Serializable]
    public enum FileManagerUploadRegionType
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        GS = 0,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        LocalAccounts = 1,
        /// <summary>
        /// Value 2, written to XML as "2".
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        GSScrub = 2,
    }
}
