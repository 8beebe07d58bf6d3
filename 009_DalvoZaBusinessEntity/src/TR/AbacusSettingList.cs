/*
 * Wraps a list of key/value settings for XML. AbacusSettingList writes each entry as a settinglist
 * element, and each AbacusSetting carries its key as a key element and its text as a value
 * attribute.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using DalvoZa.Common;
#endregion

namespace DalvoZa.Business.Entity.TR
{
    /// <summary>
    /// Represents a list of settings
    /// </summary>
    [Serializable]
    [XmlType("abacussetting")]
    public class AbacusSettingList
    {
        public AbacusSettingList()
        {
        }

        public AbacusSettingList(List<AbacusSetting> list)
        {
            // The given list is stored by reference, not copied, and a null argument leaves
            // SettingList null.
            this.SettingList = list;
        }

        [XmlElement("settinglist")]
        public List<AbacusSetting> SettingList { get; set; }
    }

    /// <summary>
    /// Represents a single setting
    /// </summary>
    [Serializable]
    [XmlType("settinglist")]
    public class AbacusSetting
    {
        [XmlElement("key")]
        public AbacusSettingKey Key;

        [TrimAttribute]
        [XmlAttribute("value")]
        public string Value;
    }
}
