/*
 * Keeps the plugin instances of a popup application. RegisterExtensions composes plugins once and
 * initializes each one whose name matches a requested BPPlugin's assembly name. It wires the
 * plugin's events and records each request as active or bad. EngagePlugins runs only when every
 * loaded plugin is idle: it suspends them and downloads requests that are neither loaded at that
 * version nor marked bad. UnLoadExtensions detaches handlers and drops instances, and the status
 * properties summarise the loaded instances.
 */
using System;
using System.Collections.Generic;
using DalvoZa.Common.PopupApplication;
using System.Linq;
using DalvoZa.PluginManagement.Common;
using DalvoZa.Common;
using Status = DalvoZa.PluginManagement.Common.Status;
using Cyvaro.FrameWork.LogManagement;

namespace DalvoZa.PluginManagement
{
    /// <summary>
    /// Plugin Manager for PopUp Application
    /// </summary>
    public class PluginManager
    {
        public PluginManager(IComposition<IApplicationPlugin> extensionComposer)
        {
            this.extensionComposer = extensionComposer;
            this.loadedExtensions = new List<IApplicationPlugin>();
            this.badPlugins = new List<BPPlugin>();
            this.activePlugins = new List<BPPlugin>();
            this.initialized = false;
        }

        public IApplicationPlugin GetPlugin(string name)
        {
            // Matches on Name alone, so when several instances share a name the first one is
            // returned. Returns null when none matches.
            return loadedExtensions.FirstOrDefault(p => p.Name == name);
        }

        public IEnumerable<BPPlugin> BadPlugins { get { return this.badPlugins; } }

        public IEnumerable<BPPlugin> ActivePlugins { get { return this.activePlugins; } }

        public bool IsAnyPluginVisible { get { return loadedExtensions.Any(p => p.IsVisible == true); } }

        public IEnumerable<string> LoadedPluginStatusMessages
        {
            get
            {
                // Skips plugins with a null, empty or whitespace message. The others come out as
                // "DisplayName: message".
                return loadedExtensions.Select(p => string.IsNullOrWhiteSpace(p.StatusMessage) ? null : string.Format("{0}: {1}", p.DisplayName, p.StatusMessage)).Where(p => p != null);
            }
        }

        /// <summary>
        /// All is true for an empty list, so with nothing loaded the manager counts as idle and
        /// EngagePlugins goes ahead.
        /// </summary>
        public bool IsIdle { get { return loadedExtensions.All(p => p.Status == Status.Idle); } }

        public bool IsInitialized { get { return this.initialized; } }

        public PluginLoadStatus EngagePlugins(IEnumerable<BPPlugin> plugins, IApplicationSettings appsettings)
        {
            LogManager.Trace("PluginManager.EngagePlugins", TraceCategoryType.Enter, "Engaging check plugin requests");
            // Stays Busy, with no downloads, when any loaded plugin is not idle.
            var isBusy = PluginLoadStatus.Busy;
            if (this.IsIdle)
            {
                isBusy = PluginLoadStatus.Unchanged;
                // Suspends every loaded plugin so IsIdle is false while downloads run. They return
                // to Idle only when the result is Unchanged; after Loaded they stay Suspended.
                loadedExtensions.ToList().ForEach(p => p.Status = Status.Suspended);
                var downloader = new PluginDownloader(appsettings);
                foreach (var plugin in plugins)
                {
                    // Skips a request loaded at the same version. The same name at another version
                    // does not match, so that request is downloaded.
                    if (loadedExtensions.Any(p => p.Name == plugin.AssemblyName && p.Version == plugin.Version))
                    {
                        continue;
                    }
                    // A request marked bad at this exact version is never downloaded again.
                    if (!this.badPlugins.Any(p => p.AssemblyName == plugin.AssemblyName && p.Version == plugin.Version))
                    {
                        LogManager.Trace("PluginManager.EngagePlugins", TraceCategoryType.Enter, "Downloading plugin:" + plugin.Id);
                        var dtype = downloader.Download(plugin.Id, string.Empty).Status;
                        LogManager.Trace("PluginManager.EngagePlugins", TraceCategoryType.Enter, "Status:" + dtype.ToString());
                        // A status ordered after Latest counts as a failure and gets one retry.
                        // Latest and the statuses before it count as success.
                        if (dtype > EnumPluginDownloadStatus.Latest)
                        {
                            dtype = downloader.Download(plugin.Id, string.Empty).Status;
                            LogManager.Trace("PluginManager.EngagePlugins", TraceCategoryType.Enter, "Retry Status:" + dtype.ToString());
                        }
                        // A failed download keeps the result, so one plugin loaded earlier still
                        // gives Loaded.
                        isBusy = (dtype > EnumPluginDownloadStatus.Latest) ? isBusy : PluginLoadStatus.Loaded;
                    }
                }

                // Unchanged means every request was skipped or failed twice. Example: with two
                // requests, where the first succeeds and the second fails, the result is Loaded
                // and the plugins stay Suspended.
                if (isBusy == PluginLoadStatus.Unchanged)
                   loadedExtensions.ToList().ForEach(p => p.Status = Status.Idle);
            }

            else
            {
                LogManager.Trace("PluginManager.EngagePlugins", TraceCategoryType.Enter, "Plugins are busy");
            }
            return isBusy;
        }

        /// <summary>
        /// Static, so every PluginManager instance shares this lock, while the initialized flag it
        /// guards belongs to each instance.
        /// </summary>
        static object pluginLock = new object();

        public bool RegisterExtensions(IApplicationEvents appEvent, EventHandler extCallback, UserContext userContext, AuthenticationDelegate authenticationDelegate, IList<BPPlugin> plugins)
        {
            bool result = false;
            if (!this.initialized)
            {
                lock (pluginLock)
                {
                    // Checked again inside the lock, so two callers that both passed the first
                    // check compose only once.
                    if (!this.initialized)
                    {
                        try
                        {
                            extensionComposer.Compose();
                            // If ComposedItems is null, initialized stays false but the result is
                            // still true, so a later call composes again.
                            if (extensionComposer.ComposedItems != null)
                            {
                                LogManager.Trace("RegisterExtensions: Plugins composed", TraceCategoryType.Enter, string.Join(",", extensionComposer.ComposedItems.Select(p => p.Name)));
                                foreach (var extension in extensionComposer.ComposedItems)
                                {
                                    // Matches by assembly name only, without comparing versions.
                                    // Composed plugins with no matching request are neither loaded
                                    // nor recorded.
                                    var matchingPlugin = plugins.FirstOrDefault(p => p.AssemblyName == extension.Name);
                                    if (matchingPlugin != null)
                                    {
                                        try
                                        {
                                            // A plugin that throws in Initialize gets no handlers.
                                            // One that throws later, for example in
                                            // RegisterEvents, keeps the handlers already attached
                                            // but goes to badPlugins, not loadedExtensions.
                                            extension.Initialize(userContext, matchingPlugin.Settings);
                                            extension.ExtensionEvents.OnStarted += extCallback;
                                            extension.ExtensionEvents.OnCompleted += extCallback;
                                            extension.ExtensionEvents.OnError += extCallback;
                                            extension.ExtensionEvents.OnCustom += extCallback;
                                            extension.ExtensionEvents.Authenticate = authenticationDelegate;
                                            extension.RegisterEvents(appEvent);
                                            loadedExtensions.Add(extension);
                                            activePlugins.Add(matchingPlugin);
                                            LogManager.Trace("RegisterExtensions: Plugin Loaded", TraceCategoryType.Enter, extension.Name + ":v" + extension.Version);
                                        }
                                        catch (Exception ex)
                                        {
                                            badPlugins.Add(matchingPlugin);
                                            LogManager.Trace("RegisterExtensions: Initialization/Handshake Exceptions", TraceCategoryType.Fault, ex.ToString());
                                        }
                                    }
                                }
                                this.initialized = true;
                            }
                            // True even when some plugins failed. False when composition itself
                            // throws, or when the manager was already initialized.
                            result = true;
                        }
                        catch (Exception ex)
                        {
                            LogManager.Trace("PluginManager.Compose", TraceCategoryType.Fault, ex.ToString());

                            // Logs the stack trace of each loader exception, one per line.
                            var loaderEx = ex as System.Reflection.ReflectionTypeLoadException;
                            if (loaderEx != null)
                            {
                                var x = string.Join("\r\n", loaderEx.LoaderExceptions.Select(e => e.StackTrace));
                                LogManager.Trace("PluginManager.Compose.ReflectionTypeLoadException", TraceCategoryType.Fault, x);
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// For each request, removes the first loaded instance with that assembly name. Requests
        /// with no loaded instance are ignored, and activePlugins, badPlugins and the initialized
        /// flag are left as they are.
        /// </summary>
        public void UnLoadExtensions(IApplicationEvents appEvent, EventHandler extCallback, IEnumerable<BPPlugin> plugins)
        {
            foreach (var plugin in plugins)
            {
                var extension = loadedExtensions.FirstOrDefault(p => p.Name == plugin.AssemblyName);
                if (extension != null)
                {
                    extension.ExtensionEvents.OnStarted -= extCallback;
                    extension.ExtensionEvents.OnCompleted -= extCallback;
                    extension.ExtensionEvents.OnError -= extCallback;
                    extension.ExtensionEvents.Authenticate = null;
                    extension.UnRegisterEvents(appEvent);
                    loadedExtensions.Remove(extension);
                }
            }
        }

        private IComposition<IApplicationPlugin> extensionComposer;

        private IList<IApplicationPlugin> loadedExtensions;

        private bool initialized = false;

        private IList<BPPlugin> badPlugins;

        private IList<BPPlugin> activePlugins;

        public enum PluginLoadStatus
        {
            Busy = 0,
            Loaded = 1,
            Unchanged = 2,
            /// <summary>
            /// Has the same value as Loaded, so the two compare equal.
            /// </summary>
            NewPluginRecieved = Loaded
        }
    }
}
