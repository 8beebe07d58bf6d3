namespace DalvoZa.PluginManagement.Common
{
    using DalvoZa.PluginManagement.Events;
    using System.Windows.Controls;

    /// <summary>
    /// Plugins also report status through IStatusQuery. Settings reaches Initialize as an unparsed
    /// string.
    /// </summary>
    public interface IApplicationPlugin : IStatusQuery
    {
        /// <summary>
        /// Initialize hosting user controls, verify and perform authentication
        /// </summary>
        /// <param name="identityContext">The hosting application assigned identity context. The plugin can authenticate and authorize. </param>
        void Initialize(UserContext identityContext, string settings);

        /// <summary>
        /// Registers the plugin types
        /// </summary>
        /// <param name="eventPump">The event pump.</param>
        void RegisterEvents(IApplicationEvents eventPump);

        /// <summary>
        /// Unregisters the plugin types interested events
        /// </summary>
        /// <param name="eventPump">The event pump.</param>
        void UnRegisterEvents(IApplicationEvents eventPump);

        /// <summary>
        /// To hookup the extension events
        /// </summary>
        IExtensionEvents ExtensionEvents { get; }

        /// <summary>
        /// Settings control
        /// </summary>
        UserControl UserSettingsControl { get; }

        /// <summary>
        /// Name of the plugin
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Plugin version
        /// </summary>
        string Version { get; }

        /// <summary>
        /// Display name of the plugin
        /// </summary>
        string DisplayName { get; }
    }
}
