/*
 * Event data that names a plugin by identity and gives a WPF owner window.
 */
namespace DalvoZa.PluginManagement.Events
{
    using System;
    using System.Windows;

	public class PluginSettingsInvokeMessageArgs : EventArgs
    {
        public string PluginIdentity { get; set; }
        public Window Owner { get; set; }
    }
}
