using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Cyvaro.FrameWork.LogManagement;
using DalvoZa.DataCache;
using DalvoZa.PluginManagement.Common;

namespace DalvoZa.Popup.Application
{
    /// <summary>
    /// The popup's settings window (tray menu, the popup's settings buttons, a plug-in's request).
    /// The server and port go to the registry through Program.OnChangeServerSettings unless the
    /// server locks them; position and display preferences go to the user's preferences, which are
    /// then uploaded. The callers read IsProjectDisplayChanged and IsPopupPositionChanged after it
    /// closes.
    /// </summary>
    public partial class PopupSettingsWindow : Window
    {
        private readonly Program _program = ((App)System.Windows.Application.Current).ProgramInstance;
        private readonly List<IExtensionSettings> _pluginSettings = new List<IExtensionSettings>();

        /// <summary>
        /// settingsToActivate names the plug-in whose settings tab opens first; null opens the
        /// general settings.
        /// </summary>
        public PopupSettingsWindow(string settingsToActivate)
        {
            InitializeComponent();
            Load(settingsToActivate);
        }

        /// <summary>
        /// Opens at the popup's position.
        /// </summary>
        public PopupSettingsWindow(double left, double top)
            : this(null)
        {
            WindowStartupLocation = WindowStartupLocation.Manual;
            Left = left;
            Top = top;
        }

        public bool IsProjectDisplayChanged { get; private set; }

        public bool IsPopupPositionChanged { get; private set; }

        private void Load(string settingsToActivate)
        {
            Button_ok.Click += Button_ok_Click;
            Button_cancel.Click += Button_cancel_Click;

            TextBox_server.Text = _program.GetServerAddress();
            TextBox_port.Text = _program.GetServerPort().ToString();
            bool locked = _program.DataCacheManager.IsServerSettingsLocaked;
            TextBox_server.IsEnabled = !locked;
            TextBox_port.IsEnabled = !locked;

            Combobox_position.ItemsSource = new Dictionary<EnumPopupPosition, string>
            {
                { EnumPopupPosition.Center, Text("text_center") },
                { EnumPopupPosition.TopLeft, Text("text_lefttop") },
                { EnumPopupPosition.TopRight, Text("text_righttop") },
                { EnumPopupPosition.BottomLeft, Text("text_leftbottom") },
                { EnumPopupPosition.BottomRight, Text("text_rightbottom") },
            };
            Combobox_position.SelectedValue = _program.UserPrefManager.PopupPosition;
            Combobox_position.IsEnabled = !_program.DataCacheManager.IsPopupPositionDisabled;

            Label_projectdisplay.Content = _program.DataCacheManager.ProjectsDisplayName;
            Combobox_projectdisplay.ItemsSource = new Dictionary<int, string>
            {
                { DalvoZa.DataCache.DataCache.PROJECT_DISPLAY_OPTION_BY_NUMBER, Text("text_number") },
                { DalvoZa.DataCache.DataCache.PROJECT_DISPLAY_OPTION_BY_NAME, Text("text_name") },
                { DalvoZa.DataCache.DataCache.PROJECT_DISPLAY_OPTION_NUMBERNAME, Text("text_numbername") },
                { DalvoZa.DataCache.DataCache.PROJECT_DISPLAY_OPTION_NAMENUMBER, Text("text_namenumber") },
            };
            Combobox_projectdisplay.SelectedValue = _program.UserPrefManager.ProjectDisplay;
            Label_phasedisplay.Content = _program.DataCacheManager.PhaseDisplayName;
            Combobox_phasedisplay.ItemsSource = new Dictionary<int, string>
            {
                { DalvoZa.DataCache.DataCache.PHASE_DISPLAY_OPTION_NAME, Text("text_number") },
                { DalvoZa.DataCache.DataCache.PHASE_DISPLAY_OPTION_DESC, Text("text_description") },
                { DalvoZa.DataCache.DataCache.PHASE_DISPLAY_OPTION_NAME_DESC, Text("text_number") + " (" + Text("text_description") + ")" },
                { DalvoZa.DataCache.DataCache.PHASE_DISPLAY_OPTION_DESC_NAME, Text("text_description") + " (" + Text("text_number") + ")" },
            };
            Combobox_phasedisplay.SelectedValue = _program.UserPrefManager.PhaseDisplay;

            Checkbox_autoselect.IsChecked = _program.UserPrefManager.AutoSelectLastSelectedInfo;
            Checkbox_autoselect.IsEnabled = !_program.DataCacheManager.IsAutoSelectLastDisabled;
            Checkbox_noballoons.IsChecked = _program.UserPrefManager.DontShowBalloenTips;

            if (_program.DataCacheManager.PluginEnabled)
            {
                foreach (DalvoZa.PluginManagement.BPPlugin plugin in _program.LoadedPlugins)
                {
                    UserControl control = _program.GetPluginSettings(plugin.AssemblyName);
                    if (control == null)
                        continue;
                    IExtensionSettings settings = control as IExtensionSettings;
                    if (settings != null)
                        _pluginSettings.Add(settings);
                    TabItem tab = new TabItem { Header = settings != null ? settings.Header : plugin.Name, Content = control };
                    Tab_settings.Items.Add(tab);
                    if (settingsToActivate != null && (settingsToActivate == plugin.AssemblyName || settingsToActivate == plugin.Name))
                        tab.IsSelected = true;
                }
            }
        }

        private static string Text(string key)
        {
            return ResourceManager.Instance.GetString(key);
        }

        private void Button_ok_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                int port;
                // An empty server or a port that is no number keeps the server settings as they are.
                if (TextBox_server.IsEnabled && !string.IsNullOrWhiteSpace(TextBox_server.Text) && int.TryParse(TextBox_port.Text, out port) && port > 0
                    && (TextBox_server.Text.Trim() != _program.GetServerAddress() || port != _program.GetServerPort()))
                {
                    _program.OnChangeServerSettings(TextBox_server.Text.Trim(), port);
                }

                UserPreferenceManager prefs = _program.UserPrefManager;
                if (Combobox_position.SelectedValue != null && (EnumPopupPosition)Combobox_position.SelectedValue != prefs.PopupPosition)
                {
                    prefs.PopupPosition = (EnumPopupPosition)Combobox_position.SelectedValue;
                    IsPopupPositionChanged = true;
                }
                if (Combobox_projectdisplay.SelectedValue != null && (int)Combobox_projectdisplay.SelectedValue != prefs.ProjectDisplay)
                {
                    prefs.ProjectDisplay = (int)Combobox_projectdisplay.SelectedValue;
                    IsProjectDisplayChanged = true;
                }
                if (Combobox_phasedisplay.SelectedValue != null && (int)Combobox_phasedisplay.SelectedValue != prefs.PhaseDisplay)
                {
                    prefs.PhaseDisplay = (int)Combobox_phasedisplay.SelectedValue;
                    IsProjectDisplayChanged = true;
                }
                if (Checkbox_autoselect.IsChecked != prefs.AutoSelectLastSelectedInfo)
                    prefs.AutoSelectLastSelectedInfo = Checkbox_autoselect.IsChecked == true;
                if (Checkbox_noballoons.IsChecked != prefs.DontShowBalloenTips)
                    prefs.DontShowBalloenTips = Checkbox_noballoons.IsChecked == true;
                prefs.ProcessSavePreferences();

                _pluginSettings.ForEach(s => s.SaveSettings());
            }
            catch (Exception ex)
            {
                LogManager.Trace("PopupSettingsWindow.Save", ex);
            }
            Close();
        }

        private void Button_cancel_Click(object sender, RoutedEventArgs e)
        {
            _pluginSettings.ForEach(s => s.CancelChanges());
            Close();
        }
    }
}
