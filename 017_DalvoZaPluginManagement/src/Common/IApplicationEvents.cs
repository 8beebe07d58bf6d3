namespace DalvoZa.PluginManagement.Common
{
    using DalvoZa.PluginManagement.Events;
    using System;

    /// <summary>
    /// Event groups: application lifetime, command center modules, and the transmitter.
    /// </summary>
    public interface IApplicationEvents
    {
        // Application level events
        event EventHandler OnApplicationStart;
        event EventHandler OnApplicationClose;

        // Command center level events
        event EventHandler OnModuleInitalize;
        event EventHandler OnModuleMenuClicked;
        event EventHandler OnModuleEvent;

        // Transmitter level events
        event EventHandler OnActivateEvent;
    }
}
