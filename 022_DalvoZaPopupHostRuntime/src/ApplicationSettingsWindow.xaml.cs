/*
 * Builds and runs a tabbed settings window: a host tab holding a MellaTiaSettingsControl, followed
 * by one tab per plugin settings control supplied by the plugin runtime. The plugin-to-control map
 * in _activeList drives three fan-outs through the runtime. Save validates and saves the host
 * control and then asks each plugin to save, Cancel reverts the host control and each plugin, and
 * closing the window, which both buttons do, tells each plugin the window is closing. The
 * constructor wires events first, then positions the window, builds the tabs and fills the labels.
 */
using DalvoZa.Business.Base.AB;
using DalvoZa.Business.Entity.AB;
using DalvoZa.Popup.Host.Runtime.settings;
using DalvoZa.LogManagement;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using DalvoZa.Business.Entity.WM;

namespace DalvoZa.Popup.Host.Runtime
{
    /// <summary>
    /// ApplicationSettingsWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ApplicationSettingsWindow : Window
    {
        /// <summary>
        /// Map from plugin to settings control, as returned by the plugin runtime; it stays null if
        /// the runtime returns null. Every key gets save, cancel and close calls, including plugins
        /// whose control was not given a tab.
        /// </summary>
        private Dictionary<PluginsEntity, FrameworkElement> _activeList = null;

        private MellaTiaSettingsControl runtimeSetingsControl;

        /// <summary>
        /// Can be called from any thread, because Dispatcher.Invoke runs the update synchronously
        /// on the window's thread, where it enables the Save button; the Name argument is not used.
        /// </summary>
        public void OnChnageSettings(string Name)
        {
            this.Dispatcher.Invoke(() =>
            {
                this.PluginSettingsChanged(this, null);
            });
        }


        public ApplicationSettingsWindow()
        {
            InitializeComponent();

            RegisterControlEvents();

            HandleWindowPosition();

            AddPulingControls();

            //Kick all the ui data bidngs
            Initdata();

        }

        /// <summary>
        /// Runs on Closing, so it fires after Save or Cancel as well as when the window is closed
        /// any other way. Each plugin with a live runtime is told the settings window is closing,
        /// and plugins whose runtime lookup returns null are skipped.
        /// </summary>
        private void RemovePluginSettings()
        {
            this.SettingsTabs.Items.Clear();

            if (this._activeList != null)
            {
                foreach (PluginsEntity p in _activeList.Keys)
                {
                    PluginRunTime pr = Program.Instance.PluginRuntime.GetPluginRuntime(p.PluginId);
                    if (pr != null)
                    {
                        pr.Invoke_OnCloseSettinsgWindow();
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same placement rule as the about window: a known primary plugin window position
        /// sets Top to its first value and Left to its second value plus 11. Otherwise the window
        /// is centred in the work area, using MinWidth and MinHeight when the size is unset.
        /// </summary>
        public void HandleWindowPosition()
        {
            Tuple<double, double> Pos = Program.Instance.GetPrimaryPluginWindowPosition();
            if (Pos.Item1 > -1 && Pos.Item2 > -1)
            {
                this.Top = Pos.Item1;
                this.Left = (Pos.Item2 + 11);
            }
            else
            {

                Rect screenSize = System.Windows.SystemParameters.WorkArea;
                var width = this.Width;
                var height = this.Height;

                if (height <= 0 || double.IsNaN(height) || double.IsNegativeInfinity(height))
                {
                    height = this.MinHeight;
                }

                if (width <= 0 || double.IsNaN(width) || double.IsNegativeInfinity(width))
                {
                    width = this.MinWidth;
                }

                this.Left = screenSize.Left + ((screenSize.Width - width) / 2);
                this.Top = screenSize.Top + ((screenSize.Height - height) / 2);
            }
        }

        private void Window_LocationChanged(object sender, EventArgs e)
        {
        }

        private void WindowDragHandler(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
            }
            catch (Exception)
            { }
        }

        private void RegisterControlEvents()
        {
            this.Button_cancel.IsEnabled = true;
            this.Button_cancel.Click += new System.Windows.RoutedEventHandler(Button_cancel_Click);
            this.Closing += (o, e) =>
            {
                RemovePluginSettings();
            };
            this.LocationChanged += new System.EventHandler(this.Window_LocationChanged);
            this.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.WindowDragHandler);
            this.Button_save.Click += Button_save_Click;
        }

        /// <summary>
        /// An invalid host settings page returns before anything is saved and leaves the window
        /// open. Otherwise the host control saves first, and each plugin runtime is then asked to
        /// save.
        /// </summary>
        private void Button_save_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (runtimeSetingsControl != null)
                {
                    if(runtimeSetingsControl.ValidateSettings() == false)
                    {
                        return;
                    }
                    runtimeSetingsControl.SaveSettings();
                }

                if (this._activeList != null)
                {
                    foreach (PluginsEntity p in _activeList.Keys)
                    {

                        PluginRunTime pr = Program.Instance.PluginRuntime.GetPluginRuntime(p.PluginId);
                        if (pr != null)
                        {
                            pr.Invoke_SaveSettings();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }

            // Sits outside the try, so the window closes even when a save throws, after the
            // exception has been logged.
            Close();
            
        }

        /// <summary>
        /// Reverts the host control and each plugin, and the finally block closes the window
        /// whether or not a revert throws.
        /// </summary>
        private void Button_cancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (runtimeSetingsControl != null)
                {
                    runtimeSetingsControl.CancelChanges();
                }

                if (this._activeList != null)
                {
                    foreach (PluginsEntity p in _activeList.Keys)
                    {

                        PluginRunTime pr = Program.Instance.PluginRuntime.GetPluginRuntime(p.PluginId);
                        if (pr != null)
                        {
                            pr.Invoke_CancelSettings();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
            finally
            {
                this.Close();
            }
        }

        private void Initdata()
        {

            // Logic to intialize controls of settings window.

            Button_save.Content = DalvoZa.Popup.Host.Runtime.resources.Locale.Resources.text_save;
            Button_cancel.Content = DalvoZa.Popup.Host.Runtime.resources.Locale.Resources.text_cancel;

            string assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // Shows the first and last names joined by a space, and the next label shows the
            // workstation's user.
            this.Lable_UserName.Content = Program.Instance.PluginRuntime.FirstName() + " " + Program.Instance.PluginRuntime.LastName();
            WorkstationsEntity ws = WorkstationsEntity.CreateNewInstance(true);
            this.Lable_UserId.Content = ws.WSUser;
            assemblyVersion = assemblyVersion.TrimStart();
            assemblyVersion = assemblyVersion.TrimEnd();
            // The version shown comes from the executing assembly, not from
            // Program.Instance.Version as in the about window.
            this.Version_Status.Text = assemblyVersion;
        }
        private void Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }

        private void PluginSettingsChanged(object sender, EventArgs e)
        {
            this.Button_save.IsEnabled = true;
        }

        private void AddPulingControls()
        {
            try
            {
                // The host tab is added and selected before any plugin tab, so the window opens on
                // it. A throw anywhere below is logged and leaves the later plugin tabs unadded.
                runtimeSetingsControl = new MellaTiaSettingsControl();

                TabItem hostside = new TabItem
                {
                    Header = DalvoZa.Popup.Host.Runtime.resources.Locale.Resources.text_serversettings,
                    Content = runtimeSetingsControl,
                };

                this.SettingsTabs.Items.Add(hostside);
                this.SettingsTabs.SelectedItem = hostside;

                _activeList = Program.Instance.PluginRuntime.GetSettingsControls();
                if (_activeList != null)
                {
                    foreach (PluginsEntity p in _activeList.Keys)
                    {
                        FrameworkElement element = _activeList[p];
                        if (element != null)
                        {
                            if (element != null)
                            {
                                // A WPF element that already has a logical parent cannot become
                                // the content of another TabItem, so such controls are skipped
                                // rather than moved.
                                if (element.Parent == null)
                                {
                                    // PrintNShare never gets a tab. Abacus.Popup and ScanToDesk
                                    // get localized headers, and any other plugin uses its Name as
                                    // the header.
                                    if (p.Name != "PrintNShare")
                                    {
                                        if (p.Name == "Abacus.Popup")
                                        {
                                            TabItem item = new TabItem
                                            {
                                                Header = DalvoZa.Popup.Host.Runtime.resources.Locale.Resources.text_PluginAbacusPopup,
                                                Content = element,
                                            };
                                            this.SettingsTabs.Items.Add(item);
                                        }
                                        else if (p.Name == "ScanToDesk")
                                        {
                                            TabItem item = new TabItem
                                            {
                                                Header = DalvoZa.Popup.Host.Runtime.resources.Locale.Resources.text_PluginScanToDesk,
                                                Content = element,
                                            };
                                            this.SettingsTabs.Items.Add(item);
                                        }
                                        else
                                        {
                                            TabItem item = new TabItem
                                            {
                                                Header = p.Name,
                                                Content = element,
                                            };
                                            this.SettingsTabs.Items.Add(item);
                                        }

                                    }
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }
    }
}
