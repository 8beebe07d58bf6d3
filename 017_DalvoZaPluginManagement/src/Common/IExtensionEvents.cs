/*
 * Plugin-side hooks: a settable Authenticate callback the host can assign, plus four lifecycle
 * event notifications.
 */
namespace DalvoZa.PluginManagement.Common
{
    using DalvoZa.PluginManagement.Events;
    using System;

    public interface IExtensionEvents
    {
        AuthenticationDelegate Authenticate { get; set; }

        event EventHandler OnStarted;
        event EventHandler OnCompleted;
        event EventHandler OnError;
        event EventHandler OnCustom;
    }
}
