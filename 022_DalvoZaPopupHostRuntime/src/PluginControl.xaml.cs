/*
 * A WPF panel that shows one plugin's name, load status, configured and running versions, path and
 * runtime description, all read once at construction from the shared plugin runtime on
 * Program.Instance. A reload button unloads the plugin and then loads it again, using the button
 * caption as progress text.
 */
using DalvoZa.Business.Entity.AB;
using System;
using System.Windows;
using System.Windows.Controls;

namespace DalvoZa.Popup.Host.Runtime
{
    public partial class PluginControl : UserControl
    {
        PluginsEntity _pE;
        /// <summary>
        /// InitControl is not called here, so the text blocks keep whatever the markup gives them.
        /// </summary>
        public PluginControl()
        {
            InitializeComponent();
        }
        public PluginControl(PluginsEntity pe)
        {
            _pE = pe;
            // InitializeComponent must run first because InitControl writes to the named controls
            // it creates.
            InitializeComponent();
            InitControl();
        }
        private void InitControl()
        {
            if (_pE != null)
            {
                string PluginDllVersion = "n/a";
                TextBlock_Name.Text = _pE.Name;
                // A null result means no runtime is known for this PluginId, so the version stays
                // "n/a" and the status reads not running.
                PluginRunTime prt = Program.Instance.PluginRuntime.GetPluginRuntime(this._pE.PluginId);
                if (prt != null)
                {
                    PluginDllVersion = prt.Invoke_GetVersion().ToString();
                    TextBlock_Status.Text = prt.IsLoaded ? "Running" : "Not Runing";
                }
                else
                {

                    TextBlock_Status.Text = "Not Runing";
                }
                // For example, config version 1.2 with no runtime shows "Config=1.2 /
                // Running=n/a".
                TextBlock_Version.Text = String.Format("Config={0} / Running={1}", _pE.Version, PluginDllVersion);
                TextBlock_Path.Text = Program.Instance.PluginRuntime.PlguinPath(_pE);
                Label_PluginRuntime.Content = String.Format("App Aomain = {0}", prt != null ? prt.GetADToString() : "n/a");
            }
        }

        private void Button_Load_Click(object sender, RoutedEventArgs e)
        {

        }

        private void Button_Download_Click(object sender, RoutedEventArgs e)
        {

        }
        private void cmdReload_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_pE != null)
                {
                    // Unloading comes before loading, and any exception from either step shows
                    // "Failed".
                    this.cmdReload.Content = "Unloading .."+ _pE.Name;
                    Program.Instance.UnloadPlugin(_pE.PluginId);
                    this.cmdReload.Content ="Loading .." + _pE.Name;
                    Program.Instance.PluginRuntime.LoadPlugin(_pE);
                    
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Failed");
            }
            finally
            {
                // The caption is reset here whether the reload succeeded or threw.
                this.cmdReload.Content = "Reload this plugin";

            }
        }
    }
}
