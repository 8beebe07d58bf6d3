/*
 * Defines the XML document rooted at dalvoza_configuration. It has version and timestamp
 * attributes, a sender element, a runtime_configuration element listing plugins, and a
 * configuration_update element giving an update mode and an interval.
 */
using DalvoZa.Business.Entity.TR;
using DalvoZa.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Resources;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.AB
{
    [Serializable]
    [XmlRoot("dalvoza_configuration")]
    public class PopupRuntimeConfiguration
    {
        [XmlAttribute("version"), Trim()]
        public string Version { get; set; }

        [XmlAttribute("timestamp")]
        public long LastBuildTime { get; set; }

        [XmlElement("sender")]
        public SenderInfo SenderInfo { get; set; }

        [XmlElement("runtime_configuration")]
        public PluginList Plugins { get; set; }

        [XmlElement("configuration_update")]
        public ConfigUpdate UpdateConfig { get; set; }
    }

    [Serializable()]
    [XmlType("runtime_configuration")]
    public class PluginList
    {
        /// <summary>
        /// XmlElement on the list writes each plugin as a repeated plugin element directly inside
        /// runtime_configuration, with no extra wrapper element.
        /// </summary>
        [XmlElement("plugin")]
        public List<PluginsEntity> Plugins { get; set; }
    }

    [Serializable()]
    [XmlType("configuration_update")]
    public class ConfigUpdate
    {
        /// <summary>
        /// The mode is a child element named type, while Interval is an attribute of
        /// configuration_update.
        /// </summary>
        [XmlElement("type")]
        public PopupConfigUpdateMode UpdateMode { get; set; }

        [XmlAttribute("interval")]
        public int Interval { get; set; }
    }
}
