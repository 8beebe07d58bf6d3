/*
 * A WPF window for one plugin, chosen by the Guid given to the constructor. It labels itself with
 * that plugin's name and version from Program.Instance.PluginRuntime, and its buttons list the
 * plugin's shell or application menus in a message box or unload the plugin. The menu and unload
 * handlers look the plugin up again by id on each click, and show any exception as a message after
 * logging it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DalvoZa.Popup.Data;
using DalvoZa.LogManagement;

namespace DalvoZa.Popup.Host.Runtime
{
    /// <summary>
    /// Interaction logic for WindowPluginView.xaml
    /// </summary>
    public partial class WindowPluginView : Window
    {
        private Guid _pluginId = Guid.Empty;

        public WindowPluginView(Guid PluginId)
        {
            InitializeComponent();
            // The id must be stored before Init, because Init reads it.
            _pluginId = PluginId;
            Init();
        }

        private void Init()
        {
            // If no plugin is found for the id, the label keeps its XAML content.
            var pluginData = Program.Instance.PluginRuntime.GetPlugin(this._pluginId);
            if (pluginData != null)
            {
                Lable_Title.Content = string.Format("Plugin name={0} version{1}", pluginData.Name, pluginData.Version);
            }
        }

        private void Button_ShellMenus_Click(object sender, RoutedEventArgs e)
        {
            // When no runtime exists for this id the click does nothing; a null menu list also
            // shows nothing.
            var pRuntime = Program.Instance.PluginRuntime.GetPluginRuntime(this._pluginId);
            if (pRuntime != null)
            {
                try
                {
                    var shellMenus = pRuntime.Invoke_GetShellMenus();
                    if (shellMenus != null)
                    {
                        string data = string.Empty;
                        foreach (var item in shellMenus)
                        {
                            // Example: Name "Open", Id 5, IConFile "a.ico" and no submenus give
                            // "name=Open id5 iconfilea.ico hasubitemsno", one line per item.
                            data = data + string.Format("name={0} id{1} iconfile{2} hasubitems{3} \n", item.Name, item.Id, item.IConFile, item.SubMenuItems != null ? "yes" : "no");
                        }
                        MessageBox.Show(data);
                    }
                }
                catch (Exception x)
                {
                    LogHelper.LogException(x);
                    MessageBox.Show(x.Message);
                }
            }

        }

        private void Button_ApplicationMenus_Click(object sender, RoutedEventArgs e)
        {
            var pRuntime = Program.Instance.PluginRuntime.GetPluginRuntime(this._pluginId);
            if (pRuntime != null)
            {
                try
                {
                    var applicationMenus = pRuntime.InVoke_GetApplicationMenus();
                    string data = string.Empty;
                    foreach (var item in applicationMenus)
                    {
                        // Uses the same line format as the shell menu list, but the returned list
                        // is not checked for null first.
                        data = data + string.Format("name={0} id{1} iconfile{2} hasubitems{3} \n", item.Name, item.Id, item.IConFile, item.SubMenuItems != null ? "yes" : "no");
                    }
                    MessageBox.Show(data);
                }
                catch (Exception x)
                {
                    LogHelper.LogException(x);
                    MessageBox.Show(x.Message);
                }
            }
        }

        private void Button_SendMessage_Click(object sender, RoutedEventArgs e)
        {

        }

        private void Button_UnloadPlugin_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The loaded check makes a click on a plugin that is not loaded do nothing.
                if (Program.Instance.PluginRuntime.IsPluginLoaded(_pluginId))
                {
                    Program.Instance.PluginRuntime.UnloadPlugin(_pluginId, false);
                }
            }
            catch (Exception x)
            {
                LogHelper.LogException(x);
                MessageBox.Show(x.Message);
            }
        }
    }
}
