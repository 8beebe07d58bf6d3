using System;
using System.Collections.Generic;

namespace DalvoZa.Popup.Data
{
    /// <summary>
    /// A menu entry a plugin offers for the shell, the application or the tray. Its icon comes
    /// either as a file or as image bytes.
    /// </summary>
    [Serializable]
    public class PluginMenuItem
    {
        public PluginMenuItem()
        {
        }

        /// <summary>
        /// A deep copy, submenus included.
        /// </summary>
        public PluginMenuItem(PluginMenuItem other)
        {
            Id = other.Id;
            Name = other.Name;
            IConFile = other.IConFile;
            IconData = other.IconData;
            MenuLevel = other.MenuLevel;
            if (other.SubMenuItems != null)
            {
                SubMenuItems = new List<PluginMenuItem>();
                foreach (PluginMenuItem item in other.SubMenuItems)
                {
                    SubMenuItems.Add(new PluginMenuItem(item));
                }
            }
        }

        public string Id { get; set; }

        public string Name { get; set; }

        public string IConFile { get; set; }

        public byte[] IconData { get; set; }

        public MenuType MenuLevel { get; set; }

        public List<PluginMenuItem> SubMenuItems { get; set; }
    }

    /// <summary>
    /// A plain entry, or one that opens its SubMenuItems.
    /// </summary>
    [Serializable]
    public enum MenuType
    {
        Menu = 0,
        SubMenu = 1
    }
}
