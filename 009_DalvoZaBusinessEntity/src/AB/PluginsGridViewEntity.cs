/*
 * Flattens plugin data into simple fields, with Status and Action held as text and RunTimeVersion
 * kept apart from Version.
 */
using System;
using DalvoZa.Common;
using System.ComponentModel.DataAnnotations;
using System.Resources;

namespace DalvoZa.Business.Entity.AB
{
    [Serializable]
    public class PluginsGridViewEntity : BaseEntity
    {

        public Guid PluginId { get; set; }

        public string Name { get; set; }

        public string Version { get; set; }

        public string RunTimeVersion
        {
            get;
            set;
        }

        public string Status { get; set; }

        public string Action { get; set; }


        public string AssemblyName { get; set; }


        public Boolean Enabled { get; set; }

        public Boolean IsPrimary { get; set; }

        public string Path { get; set; }

        /// <summary>
        /// Flags is kept as the raw integer; no isolation mode is derived here, unlike
        /// PluginsEntity.RuntimeOption.
        /// </summary>
        public int Flags { get; set; }

        public PluginsGridViewEntity()
        { }
    }
}
