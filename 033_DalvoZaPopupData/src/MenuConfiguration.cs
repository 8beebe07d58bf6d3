using System;
using System.Collections.Generic;

namespace DalvoZa.Popup.Data
{
    /// <summary>
    /// The plugin menus the host writes to PluginConfig.config for the shell and for the
    /// applications that show them.
    /// </summary>
    [Serializable]
    public class MenuConfiguration
    {
        public GenericMenuList ShellMenus { get; set; }

        public GenericMenuList ApplicationMenus { get; set; }
    }

    [Serializable]
    public class GenericMenuList
    {
        public List<GenericMenuInfo> List { get; set; }
    }

    /// <summary>
    /// The menus of one plugin and what runs them: the host exe with the plugin id, or a command.
    /// </summary>
    [Serializable]
    public class GenericMenuInfo
    {
        public string PluginName { get; set; }

        public string Application { get; set; }

        public string PluginID { get; set; }

        public string Command { get; set; }

        public List<PluginMenuItem> Menus { get; set; }
    }
}
