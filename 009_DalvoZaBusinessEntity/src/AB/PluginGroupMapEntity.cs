/*
 * Links a plugin to a group by their two Guids, with a status byte.
 */
using System;
using DalvoZa.Common;
using System.ComponentModel.DataAnnotations;
using System.Resources;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.AB
{
    [Serializable]
    public class PluginGroupMapEntity : BaseEntity
    {
        public PluginGroupMapEntity()
        { }

        /// <summary>
        /// Sets only the plugin and group pair; Status stays 0 until set.
        /// </summary>
        public PluginGroupMapEntity(Guid pluginID, Guid groupID)
            : this()
        {
            PluginID = pluginID;
            GroupID = groupID;
        }

        public Guid PluginID { get; set; }

        public Guid GroupID { get; set; }

        public Byte Status { get; set; }
    }
}
