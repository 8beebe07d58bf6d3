/*
 * Holds three menu item slots and reads the menu items of one menu type from an XML file. Parse
 * loads the file and picks out matching elements. It hands each element, as text, to
 * PluginMenuItem.Parse and keeps each result that is not null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.IO;

namespace DalvoZa.PluginManagement.Menu
{
    /// <summary>
    /// Plugin Menu item
    /// </summary>
    public class PluginMenu
    {
        public PluginMenuItem ShellMenuItem { get; set; }

        public PluginMenuItem AddInMenuItem { get; set; }

        public PluginMenuItem ApplicationMenuItem { get; set; }

        internal static IEnumerable<PluginMenuItem> Parse(string filePath, PluginMenuType type)
        {
            IList<PluginMenuItem> items = new List<PluginMenuItem>();
            try
            {
                if (File.Exists(filePath))
                {
                    PluginMenuItem item;
                    // The element name is the enum member's name followed by MenuItem, and it is
                    // matched at any depth in the document.
                    foreach (var desc in XDocument.Load(filePath).Descendants(type.ToString() + "MenuItem"))
                    {
                        // Renames only the element itself, so PluginMenuItem.Parse sees one
                        // common element name and the children and values stay as written.
                        desc.Name = "PluginMenuItem";
                        item = PluginMenuItem.Parse(desc.ToString());
                        if (item != null) items.Add(item);
                    }
                }
                else
                {
                    // This throw lands in the empty catch below. A missing file gives an empty
                    // list, and an error partway through the file gives the items read up to that
                    // point.
                    throw new FileNotFoundException(filePath + " not found");
                }
            }
            catch
            {
            }
            return items;
        }
    }
}
