/*
 * Settings contract with a change event, save and cancel operations, and header text.
 */
namespace DalvoZa.PluginManagement.Common
{
    using System;

    public interface IExtensionSettings
    {
        event EventHandler OnSettingChanged;

        void SaveSettings();

        void CancelChanges();

        string Header { get; }
    }
}
