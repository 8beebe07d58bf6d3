/*
 * Collects plugin menu entries from every .config file under a per-user plugins folder, searching
 * its subfolders too, and launches the program that an entry names. Each public getter calls
 * ParseMenuItems with one menu type. The folder path is computed once and cached in a static
 * field.
 */
using System.Windows.Interop;
namespace DalvoZa.PluginManagement.Menu
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;

    public static class PluginMenuProcessor
    {
        // Private members
        private static string pluginConfigPath = null;

        /// <summary>
        /// Resolves to the per-user application data folder plus BralaRen\Plugins, and the result
        /// is cached after the first read.
        /// </summary>
        private static string PluginConfigPath
        {
            get
            {
                // Load the plugin configuration directory only once
                if (pluginConfigPath == null)
                {
                    string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    pluginConfigPath = System.IO.Path.Combine(appDataPath, @"BralaRen\Plugins");
                }

                return pluginConfigPath;
            }
        }

        public static IList<PluginMenuItem> GetShellMenuItems()
        {
            return ParseMenuItems(PluginMenuType.Shell);
        }

        public static IList<PluginMenuItem> GetAddInMenuItems()
        {
            return ParseMenuItems(PluginMenuType.AddIn);
        }

        public static IList<PluginMenuItem> GetApplicationMenuItems()
        {
            return ParseMenuItems(PluginMenuType.Application);
        }
                
        /// <summary>
        /// Fills the placeholders in VerbCommand, each wrapped in double quotes: %1 is the file, %2
        /// the source and %3 the source directory. For example, open %1 with file a.txt becomes
        /// open "a.txt". The result is passed as the argument string to the Application executable.
        /// </summary>
        public static void Execute(IntPtr hWnd, PluginMenuItem shellMenuItem, string source, string file, string sourceDirectory)
        {
            string arguments = shellMenuItem.VerbCommand
                .Replace("%1", "\"" + file + "\"")
                .Replace("%2", "\"" + source + "\"")
                .Replace("%3", "\"" + sourceDirectory + "\"");
            Process.Start(shellMenuItem.Application, arguments);
        }

        private static IList<PluginMenuItem> ParseMenuItems(PluginMenuType type)
        {
            List<PluginMenuItem> menus = new List<PluginMenuItem>();
            // One counter is shared across all config files, so ordinals run over the whole list.
            // For example, two items from the first file and one from the second get 0, 1 and 2.
            uint ordinal = 0;

            // A missing folder yields an empty list, not an error.
            if (Directory.Exists(PluginConfigPath))
            {
                foreach (string configFile in Directory.GetFiles(PluginConfigPath, "*.config", SearchOption.AllDirectories))
                {
                    foreach (var menuItem in PluginMenu.Parse(configFile, type))
                    {
                        menuItem.Ordinal = ordinal++;
                        // Relative icon paths are resolved against the config file's folder. For
                        // example, icon.png for Plugins\X\x.config becomes Plugins\X\icon.png.
                        // Null and rooted paths are kept as they are.
                        menuItem.MenuIcon = menuItem.MenuIcon == null || Path.IsPathRooted(menuItem.MenuIcon) ? menuItem.MenuIcon : Path.Combine(Path.GetDirectoryName(configFile), menuItem.MenuIcon);
                        menus.Add(menuItem);
                    }
                }
            }

            return menus;
        }
    }
}
