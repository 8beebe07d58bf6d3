/*
 * Describes a plugin and how it maps to a plugin XML element. ID, name, version, assembly name,
 * default flag, build time and flags are attributes, and settings is a child element. Path,
 * enabled, creation time and the group list are XmlIgnore. RuntimeOption turns the raw Flags
 * integer into an isolation mode, while GetVersion and PluginVersion turn the version string into
 * dot-free text or a System.Version.
 */
using System;
using DalvoZa.Common;
using System.ComponentModel.DataAnnotations;
using System.Resources;
using System.Xml.Serialization;
using DalvoZa.Business.Entity.AM;
using System.Collections.Generic;
using DalvoZa.LogManagement;

namespace DalvoZa.Business.Entity.AB
{
    [Serializable]
    [XmlType("plugin")]
    public class PluginsEntity : BaseEntity
    {
        public PluginsEntity()
        {
            // Starts lstGroup as an empty list so callers can add groups without a null check.
            // Because the list is XmlIgnore, it is still empty after XML deserialization.
            lstGroup = new List<GroupsEntity>();
        }

        [XmlAttribute("id")]
        public Guid PluginId { get; set; }

        [XmlAttribute("name"),Trim()]
        public string Name { get; set; }


        [XmlAttribute("version"),Trim()]
        public string Version { get; set; }

        [XmlElement("settings"), Trim()]
        public string Settings { get; set; }

        [XmlIgnore(), Trim()]
        public string Path { get; set; }

        [XmlIgnore()]
        public Boolean Enabled { get; set; }
        
        [XmlIgnore()]
        public DateTime? CreateDateUtc { get; set; }

        [XmlAttribute("assemblyname"), Trim()]
        public string AssemblyName { get; set; }

        [XmlAttribute("isdefault")]
        public Boolean IsPrimary { get; set; }

        [XmlIgnore()]
        public List<GroupsEntity> lstGroup { get; set; }

        [XmlAttribute("buildtimeutc")]
        public long BuildTimeUtc { get; set; }

        [XmlAttribute("flags")]
        public int Flags { get; set; }
        [XmlAttribute("isolation")]
        public PluginIsolationMode RuntimeOption
        {
            get
            {
                PluginIsolationMode option = PluginIsolationMode.Unknown;
                // A Flags value that matches a defined enum member is cast; any other value leaves
                // option as Unknown. Unknown, whether from an unmatched value or from Flags naming
                // Unknown itself, becomes Isolated, so this getter never returns Unknown.
                if (Enum.IsDefined(typeof(PluginIsolationMode), Flags))
                {
                    option = (PluginIsolationMode)Flags;
                }
                if (option == PluginIsolationMode.Unknown)
                    option = PluginIsolationMode.Isolated;
                return option;
            }
        }

        public DateTime LastModifiedUtc { get; set; }

        public Byte Status { get; set; }

        /// <summary>
        /// Flags defaults to 0; LastModifiedUtc and Status are not set here.
        /// </summary>
        public PluginsEntity(Guid pluginId, String name, string version, String settings, string path, Boolean enabled, DateTime createDate, string assemblyName,Boolean isprimary, int flags = 0)
            : this()
        {
            this.PluginId = pluginId;
            this.Name = name;
            this.Version = version;
            this.Settings = settings;
            this.Path = path;
            this.Enabled = enabled;
            this.CreateDateUtc = createDate;
            this.AssemblyName = assemblyName;
            this.IsPrimary = isprimary;
            Flags = flags;
        }
        public string GetVersion()
        { 
            var ver = this.Version;

            // Removes every dot and trims whitespace at both ends, so "1.2.3" becomes "123"; null
            // or empty yields an empty string. Different versions can give the same text, such as
            // "1.23" and "12.3".
            if (!string.IsNullOrEmpty(ver))
                return ver.Replace(".", string.Empty).TrimStart().TrimEnd();

            return string.Empty;
        }

        public Version PluginVersion
        {
            get
            {
                Version version = new Version("0.0.0.0");
                try
                {
                    version =  new Version(this.Version);
                }
                catch (Exception objEx)
                {
                    LogHelper.LogException(objEx,null);
                    version = new Version("0.0.0.0");
                }

                return version;

            }
        }
    }
}
