using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DalvoZa.PluginManagement.Menu;
using Xunit;

namespace PopupApplication.Tests
{
    /// <summary>A plug-in's menu file as PluginMenuProcessor reads it for the popup's tray menu (MainWindow.AddPlugins).</summary>
    public class PluginMenuTests
    {
        [Fact]
        public void ApplicationMenuItemKeepsItsApplication()
        {
            string file = Path.Combine(Path.GetTempPath(), "pluginmenu-" + Guid.NewGuid().ToString("N") + ".config");
            File.WriteAllText(file, "<PluginConfiguration><PluginMenu><ApplicationMenuItem><Application>/opt/Application/tool.exe</Application>"
                + "<MenuText>Open</MenuText></ApplicationMenuItem></PluginMenu></PluginConfiguration>");
            try
            {
                // PluginMenuProcessor.GetApplicationMenuItems reads each file of its folder so.
                Assembly menus = typeof(PluginMenuItem).Assembly;
                IEnumerable<PluginMenuItem> items = (IEnumerable<PluginMenuItem>)menus.GetType("DalvoZa.PluginManagement.Menu.PluginMenu")
                    .GetMethod("Parse", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { file, Enum.Parse(menus.GetType("DalvoZa.PluginManagement.Menu.PluginMenuType"), "Application") });

                Assert.Equal("/opt/Application/tool.exe", items.Single().Application);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
