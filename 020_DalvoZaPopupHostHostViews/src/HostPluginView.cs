using DalvoZa.Popup.Data;
using System;
using System.Collections.Generic;
using System.Windows;

namespace DalvoZa.Popup.Host.HostViews
{
    /// <summary>
    /// Host plugin view
    /// </summary>
    public abstract class HostPluginView
    {
        /// <summary>
        /// Supply plugin name
        /// </summary>
        /// <returns>Plugin name</returns>
        public abstract string GetName();

        /// <summary>
        /// Supply unique identifier
        /// </summary>
        /// <returns>Unique identifier</returns>
        public abstract string GetUniqueID();

        /// <summary>
        /// Return plugin version
        /// </summary>
        /// <returns>Version</returns>
        public abstract Version GetVersion();

        /// <summary>
        /// Return plugin checksum
        /// </summary>
        /// <returns>Checksum</returns>
        public abstract string GetCheckSum();

        /// <summary>
        /// Get tooltip message
        /// </summary>
        /// <returns>Tooltip message</returns>
        public abstract string GetTooltipMessage();

        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="runtime">Host runtime</param>
        /// <param name="PluginSettings">Plugin settings applicable to user</param>
        public abstract void Initalize(HostViewRuntime runtime, string PluginSettings);

        /// <summary>
        /// Return menus
        /// </summary>
        /// <returns>Plugin menu items</returns>
        public abstract IList<PluginMenuItem> GetShellMenus();

        /// <summary>
        /// Return menus for PCR UI
        /// </summary>
        /// <returns>Plugin menu items</returns>
        public abstract IList<PluginMenuItem> GetApplicationMenus();

        /// <summary>
        /// Gets the menus that should be added to the main application menu
        /// </summary>
        /// <returns>Plugin menu items</returns>
        public abstract IList<PluginMenuItem> GetHostApplicationMenus();

        /// <summary>
        /// Platform to call when the application starts
        /// </summary>
        public abstract void OnApplicationStart();

        /// <summary>
        /// Platform to call when the application is closed
        /// </summary>
        public abstract void OnApplicationClosing();

        /// <summary>
        /// Called when plugin message posted
        /// </summary>
        /// <param name="sender">Sender Plugin</param>
        /// <param name="message">Plugin Message</param>
        public abstract void OnPluginMessage(Business.Entity.TR.SenderInfo sender, Business.Entity.DC.PluginMessage message);

        /// <summary>
        /// Get settings control
        /// </summary>
        /// <returns><see cref="FrameworkElement"/> settings control</returns>
        public abstract FrameworkElement GetSettingsControl();

        /// <summary>
        /// Save Settings
        /// </summary>
        public abstract void SaveSettings();

        /// <summary>
        /// Cancel changes
        /// </summary>
        public abstract void CancelChanges();

        /// <summary>
        /// On Close setting window
        /// </summary>
        public abstract void OnCloseSettingsWindow();

        /// <summary>
        /// On change of plugin settings
        /// </summary>
        /// <param name="settings">Settings</param>
        public abstract void OnChangePluginSettings(string settings);

        /// <summary>
        /// Check whether the plugin is busy.
        /// </summary>
        /// <returns>True if busy, else false</returns>
        public abstract bool IsBusy();

        /// <summary>
        /// Gets the Plugin UI Position
        /// </summary>
        /// <returns>Tuple<double, double></returns>
        public abstract Tuple<double, double> GetWindowPosition();
    }
}
