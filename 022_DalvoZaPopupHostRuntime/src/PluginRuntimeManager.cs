/*
 * Manages the plugins that run in this host through the System.AddIn pipeline, and answers the
 * host-side queries that plugins make: paths, server settings, user details, busy state and
 * notifications. Two collections must stay in step: the list of running plugin entities and the
 * map from plugin id string to its PluginRunTime. LoadPlugin adds to both, and UnloadPlugin
 * removes from both, but only after the runtime unloads. A configuration change runs
 * OnChangeConfiguration, which calls BuildPluginDetails to find removed plugins, unloads them,
 * uses PerformPluginAction to reconfigure, queue or load each configured plugin, and always ends
 * by rewriting the menu file in PrepareApplicationMenuConfiguration. Messages from plugins go
 * either to a host handler or, on a background task, to the target plugin's runtime, with the
 * primary plugin as the fallback.
 */
#region Using directives

using DalvoZa.Business.Entity.AB;
using DalvoZa.Business.Entity.AM;
using DalvoZa.Business.Entity.DC;
using DalvoZa.Business.Entity.TR;
using DalvoZa.Common;
using DalvoZa.LogManagement;
using DalvoZa.Popup.Data;
using DalvoZa.Popup.Host.HostViews;
using DalvoZa.Popup.Host.HostViews.Interface;
using DalvoZa.Popup.Host.Runtime.Config;
using DalvoZa.Popup.Host.Runtime.resources.Locale;
using System;
using System.AddIn.Hosting;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

#endregion

namespace DalvoZa.Popup.Host.Runtime
{
    /// <summary>
    /// Passed as `this` to PluginLoader in OnChangeConfiguration. Several steps read state through
    /// Program.Instance.PluginRuntime instead of `this`, so their answers come from whatever
    /// manager that property holds.
    /// </summary>
    public class PluginRuntimeManager : HostViewRuntime
    {
        /// <summary>
        /// Format for the Command of application-scope menu entries: the plugin GUID is placed
        /// between "pid=" and a trailing semicolon.
        /// </summary>
        const string ShellMenu_Command = "pid={0};";

        /// <summary>
        /// Starts as an empty context. OnChangeUserContext fills it, and the user getters below
        /// read from it.
        /// </summary>
        UserContext _userContext = new UserContext();
        /// <summary>
        /// Keys are PluginId.ToString() strings and values are PluginRunTime objects. Every lookup
        /// must convert the Guid to a string first, because a boxed Guid key would not match.
        /// </summary>
        private Hashtable _runtimemap = new Hashtable();

        /// <summary>
        /// Stays null until the first successful LoadPlugin. Every reader checks for null before
        /// iterating.
        /// </summary>
        private List<PluginsEntity> _currntRuntimePlugins;

        /// <summary>
        /// Filled lazily by OnChangeConfiguration when a reload is needed for a plugin that is
        /// still running under its id. This class only appends to it.
        /// </summary>
        public List<PluginsEntity> PluginsQueuedForDownload;

        /// <summary>
        /// Returns the internal list itself, not a copy, so callers see later loads and unloads and
        /// can change the list.
        /// </summary>
        public List<PluginsEntity> RuntimeList
        {
            get
            {
                return _currntRuntimePlugins;
            }
        }

        public PluginRuntimeManager()
        {

        }

        public override string GetInstallPath()
        {
            return Program.Instance.CurrentMellaTiaSettings.InstallPath;
        }
        public override string GetTempPath()
        {
            return Program.Instance.CurrentMellaTiaSettings.UserTempPath;
        }
        public override string GetAppDataPath()
        {
            return Program.Instance.CurrentMellaTiaSettings.UserAppDataPath;
        }
        public override Version GetAppVersion()
        {
            try
            {
                return new Version(Program.Instance.CurrentMellaTiaSettings.ApplicationVersion);
            }
            catch (Exception ee)
            {
                LogHelper.LogException(ee);
            }
            return new Version("0.0.0.0");
        }
        public override string GetPrimaryServerAddress()
        {
            return Program.Instance.CurrentMellaTiaSettings.ServerAddress;
        }
        public override int GetPrimaryServerPort()
        {
            return Program.Instance.CurrentMellaTiaSettings.ServerPort;
        }
        /// <summary>
        /// Returns the hash code of the current network-mode enum value rather than a mapped
        /// constant.
        /// </summary>
        public override int GetNetworkMode()
        {
            return Program.Instance.CurrentNetworkMode.GetHashCode();
        }
        public override bool GetServerUseSSL()
        {
            return Program.Instance.CurrentMellaTiaSettings.UseSSL;
        }

        public override string FirstName()
        {
            return _userContext.FirstName;
        }
        public override string MiddleName()
        {
            return _userContext.MiddleName;
        }
        public override string LastName()
        {
            return _userContext.LastName;
        }
        public override string LoginID()
        {
            return _userContext.LoginID;
        }
        public override string AbacusDBID()
        {
            return _userContext.AbacusDBID;
        }
        public override string PIN()
        {
            return _userContext.PIN;
        }
        public override string EmailAddress()
        {
            return _userContext.EmailAddress;
        }
        public override string Department()
        {
            return _userContext.Department;
        }
        public override string ExternalID()
        {
            return _userContext.ExternalID;
        }
        public override string GetPluginSpecifUserRef(string id)
        {
            return _userContext.GetPlugininSpecifValue(id);
        }
        public override void SetPluginSpecifiUserRef(string id, string value)
        {
            _userContext.SetPluginSpecificValue(id, value);
        }
        public override AccountsEntity GetAccountInfo()
        {
            return null;
        }
        public override IDataCacheManager DataCacheManager()
        {
            return Program.Instance.DCM;
        }
        /// <summary>
        /// A null context is ignored. Otherwise the existing context object is updated in place
        /// through Copy, so the getters above return the new values.
        /// </summary>
        public override void OnChangeUserContext(UserContext userContext)
        {
            try
            {
                LogHelper.LogInformation("user context update received");
                if (userContext != null)
                {
                    // Only reached if the field was set to null somewhere. In that case the
                    // incoming object itself becomes the context.
                    if (_userContext == null)
                    {
                        _userContext = userContext;
                    }
                    else
                    {
                        _userContext.Copy(userContext);
                    }
                }
            }
            catch (Exception ee)
            {
                LogHelper.LogException(ee);
            }
        }

        /// <summary>
        /// Availability here means loaded at runtime. Presence in configuration is checked
        /// separately below.
        /// </summary>
        public override bool IsPluginAvailable(string Name)
        {
            return IsPluginLoaded(Name);
        }
        public override bool IsPluginAvailableInConfiguration(string Name)
        {
            try
            {
                // Any missing link in the configuration chain, or an empty plugin list, falls
                // through to false without searching.
                if (Program.Instance.CurrentConfig != null && Program.Instance.CurrentConfig.Plugins != null && !Program.Instance.CurrentConfig.Plugins.Plugins.IsEmptyCollection())
                {
                    // Compares lower-cased names, so "Scanner" matches "scanner". A null Name
                    // throws inside the lambda, and the catch turns that into false.
                    return Program.Instance.CurrentConfig.Plugins.Plugins.Any(a => a.Name.ToLower() == Name.ToLower());
                }

            }
            catch (Exception ee)
            {
                LogHelper.LogException(ee);
            }
            return false;
        }
        /// <summary>
        /// Get plugin details by name
        /// </summary>
        /// <param name="PluginName"></param>        
        public override PluginsEntity GetPluginByName(string PluginName)
        {
            // Searches only the running plugins and ignores case. Returns the first match, or null
            // when nothing is loaded or nothing matches.
            if (_currntRuntimePlugins != null)
            {
                foreach (PluginsEntity p in _currntRuntimePlugins)
                {
                    if (string.Compare(p.Name, PluginName, true) == 0)
                    {
                        return p;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Authenticate abacus user
        /// </summary>
        /// <param name="mode"> login/pin/email</param>
        /// <param name="UserNameOrEmailId"></param>
        /// <param name="passwordOrPin"></param>
        /// <returns></returns>
        public override UserContext AuthenticateAbacusUser(string mode, string UserNameOrEmailId, string passwordOrPin)
        {
            // Stays null when the web call returns no user or throws, so null is the single
            // failure signal for callers.
            UserContext context = null;
            try
            {
                UsersEntity user = WebApiComminicator.AuthenticateAbacusUser(mode, UserNameOrEmailId, passwordOrPin);

                if (user != null)
                {
                    // Maps the returned user onto a fresh context. The user id becomes the
                    // database id through AsString, and the middle name is always empty.
                    context = new UserContext() { PIN = user.PinNumber, AbacusDBID = user.UserID.AsString(), EmailAddress = user.Email, FirstName = user.FirstName, LastName = user.LastName, LoginID = user.UserName, MiddleName = string.Empty };
                }
            }
            catch (Exception ee)
            {
                LogHelper.LogException(ee, "FAILED : AuthenticateAbacusUser()");
            }
            return context;
        }
        public override void ShowNotificationMessage(NotifyIconMessageArgs args)
        {
            Program.Instance.ShowNotificationMessage(args);
        }
        /// <summary>
        /// Host-bound messages are handled synchronously on the caller's thread. All other messages
        /// are handed to a new task and the call returns at once, so callers get no delivery
        /// result.
        /// </summary>
        public override void SendPluginMessage(SenderInfo sender, PluginMessage message)
        {
            if (IsHostMessage(sender, message))
            {
                ProcessHostMessage(sender, message);
            }
            else
            {
                // SendNewMessageToPlugin catches and logs its own exceptions, so the started task
                // normally completes without a fault.
                Task.Factory.StartNew(() =>
                {
                    Program.Instance.PluginRuntime.SendNewMessageToPlugin(sender, message);
                });
            }
        }

        /// <summary>
        /// Checks the id a second time, so calling this directly with a non-host message does
        /// nothing.
        /// </summary>
        void ProcessHostMessage(SenderInfo sender, PluginMessage message)
        {
            if (message.PluginID == "host")
            {
                HostMessageHandler handler = new HostMessageHandler(sender, message);
                handler.Handle();
            }
        }
        /// <summary>
        /// Uses an exact, case-sensitive comparison, so "Host" is not treated as a host message.
        /// </summary>
        bool IsHostMessage(SenderInfo sender, PluginMessage message)
        {
            if (message.PluginID == "host")
            {
                return true;
            }
            return false;
        }

        public override int GetApplicationClientPort()
        {
            return Program.Instance.CurrentMellaTiaSettings.PopupPort;
        }

        public override void OnChangeSettings(string Name)
        {
            if (Program.Instance.SettingsWindow != null)
            {
                Program.Instance.SettingsWindow.OnChnageSettings(Name);
            }
        }

        /// <summary>
        /// Delegates to the manager held by Program.Instance, and returns false when there is none.
        /// UnloadPlugin relies on this to refuse unloading a busy plugin.
        /// </summary>
        public override bool IsPluginBusy(Guid Pluginid)
        {
            if (Program.Instance.PluginRuntime != null)
            {
                return Program.Instance.PluginRuntime.IsBusyPlugin(Pluginid);
            }
            return false;
        }

        #region Plugin runtime methods

        /// <summary>
        /// Returns (-1, -1) as the "unknown" position when there is no global runtime or no
        /// PluginRunTime for the id.
        /// </summary>
        public Tuple<double, double> GetWindowPosition(Guid Pluginid)
        {
            Tuple<double, double> retValue = new Tuple<double, double>(-1, -1);
            if (Program.Instance.PluginRuntime != null)
            {
                PluginRunTime prt = GetPluginRuntime(Pluginid);
                if (prt != null)
                {
                    retValue = prt.GetWindowPosition();
                }
            }
            return retValue;
        }

        #region Support methods

        /// <summary>
        /// A plugin without a runtime entry counts as not busy.
        /// </summary>
        public bool IsBusyPlugin(Guid Pluginid)
        {
            PluginRunTime prt = GetPluginRuntime(Pluginid);
            if (prt != null)
            {
                return prt.Invoke_IsBusy();
            }
            return false;
        }

        /// <summary>
        /// Combining a one-element array returns that path unchanged. The result is the user
        /// app-data path plus "AddIns", which is where each plugin's folder and assembly are
        /// expected.
        /// </summary>
        public string GetPluginsRootFolder()
        {
            return Path.Combine(Path.Combine(new string[] { Program.Instance.CurrentMellaTiaSettings.UserAppDataPath }), "AddIns");
        }

        /// <summary>
        /// Matches names without regard to case against the running list, and logs a hit or a miss
        /// either way.
        /// </summary>
        public bool IsPluginLoaded(string name)
        {
            if (_currntRuntimePlugins != null)
            {
                foreach (PluginsEntity p in _currntRuntimePlugins)
                {
                    if (string.Compare(p.Name, name, true) == 0)
                    {
                        LogHelper.LogDebug(string.Format("PluginRuntimeManager-> IsPluginLoaded -> Plugin loaded = {0} ", name));
                        return true;
                    }
                }
            }
            LogHelper.LogDebug(string.Format("PluginRuntimeManager-> IsPluginLoaded -> ** Plugin NOT loaded Name = {0} ", name));
            return false;
        }

        /// <summary>
        /// Same search as the name overload, but by exact PluginId. OnChangeConfiguration uses this
        /// form to tell a version change of a running plugin from a fresh load.
        /// </summary>
        public bool IsPluginLoaded(Guid id)
        {
            if (_currntRuntimePlugins != null)
            {
                foreach (PluginsEntity p in _currntRuntimePlugins)
                {
                    if (p.PluginId == id)
                    {
                        LogHelper.LogDebug(string.Format("PluginRuntimeManager-> IsPluginLoaded -> Plugin loaded ID= {0} ", id.ToString()));
                        return true;
                    }
                }
            }
            LogHelper.LogDebug(string.Format("PluginRuntimeManager-> IsPluginLoaded -> Plugin **NOT loaded ID= {0} ", id.ToString()));
            return false;
        }

        /// <summary>
        /// Returns the running entity with this id, or null. PrepareApplicationMenuConfiguration
        /// uses it to name menu owners.
        /// </summary>
        public PluginsEntity GetPlugin(Guid id)
        {
            if (_currntRuntimePlugins != null)
            {
                foreach (PluginsEntity p in _currntRuntimePlugins)
                {
                    if (p.PluginId == id)
                    {
                        return p;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Builds the expected assembly location, AddIns\&lt;Name&gt;\&lt;AssemblyName&gt;.dll
        /// under app data. IsPluginExists and GetPluginVersion build the same path inline.
        /// </summary>
        public string PlguinPath(PluginsEntity p)
        {
            string pluginFile = Path.Combine(GetPluginsRootFolder(), p.Name, p.AssemblyName + ".dll");

            return pluginFile;
        }

        /// <summary>
        /// Checks only that the assembly file is present on disk. It says nothing about whether the
        /// plugin is loaded.
        /// </summary>
        public bool IsPluginExists(PluginsEntity p)
        {
            string pluginFile = Path.Combine(GetPluginsRootFolder(), p.Name, p.AssemblyName + ".dll");
            if (File.Exists(pluginFile))
            {
                LogHelper.LogDebug(string.Format("PluginRuntimeManager-> IsPluginExists -> Found in {0} instance created", pluginFile));
                return true;
            }
            LogHelper.LogDebug(string.Format("PluginRuntimeManager-> IsPluginExists -> **NOT Found in {0} instance created", pluginFile));
            return false;
        }
        public string GetPluginVersion(PluginsEntity p)
        {
            string pluginFile = Path.Combine(GetPluginsRootFolder(), p.Name, p.AssemblyName + ".dll");
            // GetVersionInfo throws when the file is missing, and FileVersion is null when the
            // file has no version resource, so callers should check IsPluginExists first.
            var ver = FileVersionInfo.GetVersionInfo(pluginFile).FileVersion;
            return ver;
        }
        /// <summary>
        /// Returns true only when the plugin is running by name, has a runtime entry under its id,
        /// and reports a version at or above the configured one. Every other case, including an
        /// exception, returns false.
        /// </summary>
        public bool VerifyIsPluginRunningSameVersion(PluginsEntity p)
        {
            try
            {
                if (IsPluginLoaded(p.Name))
                {
                    LogHelper.LogDebug(string.Format("PluginRuntimeManager-> VerifyIsPluginRunningSameVersion -> Plugin loaded name= {0} ", p.Name));
                    // A name match in the running list is not enough; the runtime must also be
                    // registered under this exact id.
                    if (_runtimemap.ContainsKey(p.PluginId.ToString()))
                    {
                        PluginRunTime pr = (PluginRunTime)_runtimemap[p.PluginId.ToString()];
                        if (pr != null)
                        {
                            if (pr.GetPluginVersion().CompareTo(p.PluginVersion) >= 0)
                            {
                                LogHelper.LogDebug(string.Format("PluginRuntimeManager-> VerifyIsPluginRunningSameVersion -> Running Latest version. Config Version={0}, Running version= {1} ", p.PluginVersion.ToString(), pr.GetPluginVersion().ToString()));
                                return true;
                            }
                            else
                            {
                                LogHelper.LogDebug(string.Format("PluginRuntimeManager-> VerifyIsPluginRunningSameVersion -> New version available for the plugin. config Version={0}, Running version= {1} ", p.PluginVersion.ToString(), pr.GetPluginVersion().ToString()));
                            }
                        }
                    }
                }
            }
            catch (Exception ee)
            {
                LogHelper.LogException(ee);
            }
            return false;
        }

        /// <summary>
        /// Looks up by the id's string form. Returns null for unknown ids, including Guid.Empty
        /// unless that key was added.
        /// </summary>
        public PluginRunTime GetPluginRuntime(Guid id)
        {
            if (_runtimemap != null)
            {
                if (_runtimemap.ContainsKey(id.ToString()))
                {
                    return (PluginRunTime)_runtimemap[id.ToString()];
                }
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Get diff between OnChange event. returns new pluginlist, and deleted config list.
        /// In case of net new install or new deployments activePlugins in OnChange might be null.
        /// in case of no diff,b oth lists will be null.
        /// </summary>
        /// <param name="args"></param>
        /// <param name="activePlugins"></param>
        /// <param name="deletedPlugins"></param>
        private void BuildPluginDetails(ConfigChangeEventArgs args, out List<PluginsEntity> activePlugins, out List<PluginsEntity> deletedPlugins)
        {
            // Both outputs start null, so a failure before the first assignment leaves the caller
            // with two nulls.
            activePlugins = null;
            deletedPlugins = null;

            try
            {
                // The active list is the new configuration's own list object, assigned whether or
                // not anything changed. It reflects any RemoveAll done by the caller before this
                // call.
                activePlugins = args.NewConfig.Plugins.Plugins;

                // With nothing running yet, no plugin can have been deleted, so deletedPlugins
                // stays null.
                if (_currntRuntimePlugins != null && _currntRuntimePlugins.Count > 0)
                {
                    foreach (PluginsEntity p in _currntRuntimePlugins)
                    {
                        bool found = false;
                        foreach (PluginsEntity np in args.NewConfig.Plugins.Plugins)
                        {
                            // A running plugin is kept if any new entry has the same name,
                            // ignoring case. For example, running A and B against new b and C puts
                            // only A in deletedPlugins.
                            if (string.Compare(np.Name, p.Name, true) == 0)
                            {
                                found = true;
                                break;
                            }
                        }
                        if (!found)
                        {
                            if (deletedPlugins == null)
                            {
                                deletedPlugins = new List<PluginsEntity>();
                            }
                            deletedPlugins.Add(p);
                        }
                    }
                }
            }
            catch (Exception ee)
            {
                LogHelper.LogException(ee);
            }
        }

        /// <summary>
        /// Decides what OnChangeConfiguration does with one configured plugin. The checks run
        /// through Program.Instance.PluginRuntime rather than this instance.
        /// </summary>
        private PluginRuntimeAction PerformPluginAction(PluginsEntity plugin)
        {
            try
            {
                bool exist = Program.Instance.PluginRuntime.IsPluginExists(plugin);
                bool loaded = Program.Instance.PluginRuntime.IsPluginLoaded(plugin.Name);

                bool sameversion = Program.Instance.PluginRuntime.VerifyIsPluginRunningSameVersion(plugin);
                // A missing file, a plugin that is not running, or an older running version each
                // force Reload. VerifyIsPluginRunningSameVersion already returns false when the
                // plugin is not loaded.
                if (!exist || !loaded || !sameversion)
                {
                    LogHelper.LogDebug("PluginRuntimeManager-> PerformPluginAction =  PluginRuntimeAction.Reload");
                    return PluginRuntimeAction.Reload;
                }
                // Present, running and current means the runtime only needs the new configuration
                // pushed to it.
                return PluginRuntimeAction.NeedChangeConfig;
            }
            catch (Exception ee)
            {
                LogHelper.LogException(ee);
            }
            LogHelper.LogDebug("PluginRuntimeManager-> PerformPluginAction =  PluginRuntimeAction.None");
            // Reached only when one of the checks threw. None makes the caller skip this plugin
            // entirely.
            return PluginRuntimeAction.None;
        }
        /// <summary>
        /// OnChange Configuration.. Plugin Runtime should load or re configure the plugins 
        /// based on new cosnfiguration
        /// </summary>
        /// <param name="config"></param>
        public void OnChangeConfiguration(ConfigChangeEventArgs config)
        {
            // Everything runs inside one try, so an exception leaves the remaining plugins
            // unprocessed, but the menu file is still rewritten in finally.
            try
            {
                List<PluginsEntity> activePlugins = null;
                List<PluginsEntity> deletedPlugins = null;
                // Offline mode fills in missing version data from disk and removes dependency
                // entries before the diff is computed.
                if (Program.Instance.CurrentNetworkMode == NetworkMode.Offline)
                {
                    foreach (PluginsEntity p in config.NewConfig.Plugins.Plugins)
                    {
                        // Only these two named plugins get their Version taken from the installed
                        // assembly's file version.
                        if (p.Name == "Abacus.Popup" || p.Name == "PrintNShare")
                        {
                            string PopupPath = Path.Combine(Program.Instance.CurrentMellaTiaSettings.UserAppDataPath, "AddIns", p.Name, $"{p.AssemblyName}.dll");
                            if (File.Exists(PopupPath))
                            {
                                FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(PopupPath);
                                p.Version = versionInfo.FileVersion;
                            }
                            else
                            {
                                // When the assembly is not on disk, a fixed placeholder version is
                                // used so the entry still carries a version string.
                                p.Version = "1.0.0.0";
                            }
                        }
                    }

                    //0.  remove abacus offline dependencied plugin referece as those are not requrired, it will be loaded by the plugin directly
                    config.NewConfig.Plugins.Plugins.RemoveAll(x => x.Name == "ScanToDesk");
                    // Because entries are removed before BuildPluginDetails runs, a running plugin
                    // with one of these names will be found missing and unloaded below.
                    config.NewConfig.Plugins.Plugins.RemoveAll(x => x.Name == "Abacus.OfflineDependencies");
                }
                else
                {
                    // Online mode removes only the offline dependency entry and keeps ScanToDesk.
                    config.NewConfig.Plugins.Plugins.RemoveAll(x => x.Name == "Abacus.OfflineDependencies");
                }

                // activePlugins is null only if BuildPluginDetails threw. The foreach below would
                // then throw, and the outer catch logs it.
                BuildPluginDetails(config, out activePlugins, out deletedPlugins);
                //Unload removed plugins first
                if (deletedPlugins != null)
                {
                    // Removed plugins are unloaded before any load, so a new plugin never starts
                    // while one it replaces is still registered. A busy plugin is skipped by
                    // UnloadPlugin and stays running.
                    foreach (PluginsEntity p in deletedPlugins)
                    {
                        LogHelper.LogDebug(string.Format("PluginRuntimeManager -> OnChangeConfiguration -> Unloading plugin = {0}", p.Name));
                        UnloadPlugin(p.PluginId);
                    }
                }

                foreach (PluginsEntity p in activePlugins)
                {
                    PluginRuntimeAction action = PerformPluginAction(p);
                    // NeedChangeConfig is only possible when file, load state and version all
                    // passed. The runtime entry is still fetched, because name-based and id-based
                    // state can disagree.
                    if (action == PluginRuntimeAction.NeedChangeConfig)
                    {
                        PluginRunTime prt = GetPluginRuntime(p.PluginId);
                        if (prt != null)
                        {
                            prt.OnChangePluginConfig(p);
                            LogHelper.LogDebug("PluginRuntimeManager -> OnChangeConfiguration -> plugin OnChangePluginConfig invoked for plugin= " + p.Name);
                        }
                        else
                        {
                            LogHelper.LogDebug("PluginRuntimeManager -> OnChangeConfiguration -> plugin not available to invoke pluginruntime.OncheangePluginConfig.. reloading plugin= " + p.Name);
                            // Downgrades to Reload so the plugin goes through the loading branch
                            // below in the same iteration.
                            action = PluginRuntimeAction.Reload;
                        }
                    }

                    // A running id means this is a version change. The new build cannot replace
                    // the loaded one here, so it is queued and the user is told. Otherwise the
                    // plugin is loaded now.
                    if (action == PluginRuntimeAction.Reload)
                    {
                        //Is it a plugin version change??
                        if (Program.Instance.PluginRuntime.IsPluginLoaded(p.PluginId))
                        {
                            // The queue is created on first use and keeps every entry added across
                            // calls, duplicates included.
                            if (PluginsQueuedForDownload == null)
                            {
                                PluginsQueuedForDownload = new List<PluginsEntity>();
                            }
                            PluginsQueuedForDownload.Add(p);
                            LogHelper.LogInformation(string.Format("Plugin already loaded, so queue the new plugin info for further download plugin n={0} id={1} v={2} to pipeline", p.Name, p.PluginId, p.Version));

                            NotifyIconMessageArgs args = new NotifyIconMessageArgs();
                            args.Title = Resources.text_NewPluginVersionAvailable;
                            args.NotificationType = NotifyMessageType.Warning;
                            // ForceMessage is set so the notice about the queued version is not
                            // suppressed.
                            args.ForceMessage = true;
                            args.Severity = MessageSeverity.Normal;
                            args.Message = string.Format(Resources.text_NewVersionQueued, p.Name);
                            args.TimeToShow = 6000;
                            ShowNotificationMessage(args);
                        }
                        else
                        {
                            LogHelper.LogInformation(string.Format("adding plugin n={0} id={1} v={2} to pipeline", p.Name, p.PluginId, p.Version));
                            // PluginLoader gets this manager, through which it can reach
                            // LoadPlugin and the path helpers. Its Load runs synchronously in this
                            // loop.
                            PluginLoader l = new PluginLoader(p, this);
                            l.Load();
                            LogHelper.LogInformation(string.Format("PluginRuntimeManager -> OnChangeConfiguration -> Plugin={0}, version={1} loaded.", p.Name, p.Version));
                        }
                    }
                }
            }
            catch (Exception ee)
            {
                LogHelper.LogException(ee);
            }
            finally
            {
                // Runs on success and on failure, so the menu file always matches whatever ended
                // up loaded.
                PrepareApplicationMenuConfiguration(); //attemping to create a new file menu configuration rceivedly on change of some configurations.. might be not required
            }
        }

        /// <summary>
        /// Walks the list by index and processes each item in turn, including its submenus. A null
        /// list is ignored.
        /// </summary>
        void ProcessIconForMenuList(List<PluginMenuItem> menuList)
        {
            if (menuList != null)
            {
                for (int i = 0; i < menuList.Count; i++)
                {
                    PluginMenuItem item = menuList[i];
                    ProcessIconForMenu(ref item);
                }
            }
        }

        /// <summary>
        /// Moves in-memory icon bytes into a .png file and keeps only the file path on the item. An
        /// item that already has an IConFile keeps its IconData untouched.
        /// </summary>
        void ProcessIconForMenu(ref PluginMenuItem item)
        {
            try
            {
                if (item != null)
                {
                    //Replace icondata if any with iconfile for more than 512 size nportable execution
                    if (item.IconData != null && string.IsNullOrEmpty(item.IConFile))
                    {
                        // The file is named after the item Id, so items with the same Id write to
                        // the same file, and a later write replaces an earlier one.
                        string filename = Path.Combine(Program.Instance.CurrentMellaTiaSettings.UserAppDataPath, item.Id + ".png");
                        File.WriteAllBytes(filename, item.IconData);
                        item.IconData = null;
                        item.IConFile = filename;
                    }
                    //d for submenuitems
                    if (item.SubMenuItems != null)
                    {
                        // Recursion handles any depth of submenus. An exception in one item is
                        // logged and stops processing of the rest of that item's subtree.
                        for (int im = 0; im < item.SubMenuItems.Count; im++)
                        {
                            PluginMenuItem submenuitem = item.SubMenuItems[im];
                            ProcessIconForMenu(ref submenuitem);
                        }
                    }
                }
            }
            catch (Exception ee)
            {
                LogHelper.LogException(ee);
            }

        }
        /// <summary>
        /// Rebuilds PluginConfig.config from the shell and application menus of every running
        /// plugin. Shell entries carry the plugin id, and application entries carry a "pid=...;"
        /// command.
        /// </summary>
        public void PrepareApplicationMenuConfiguration()
        {
            string filename = Path.Combine(Program.Instance.CurrentMellaTiaSettings.UserAppDataPath, "PluginConfig.config");

            // Created before the try, so the finally block always has a configuration to write,
            // even if collection failed part way.
            MenuConfiguration menuConfig = new MenuConfiguration();
            try
            {
                GenericMenuList list = new GenericMenuList();
                list.List = new List<GenericMenuInfo>();


                GenericMenuList hostappMenuList = new GenericMenuList();
                hostappMenuList.List = new List<GenericMenuInfo>();

                // Keys in this table are boxed Guids, unlike the string keys of _runtimemap, which
                // is why the loop below declares the key as Guid.
                Hashtable ht = Program.Instance.PluginRuntime.GetShellMenus();

                if (ht != null && ht.Count > 0)
                {
                    foreach (Guid id in ht.Keys)
                    {
                        IList<PluginMenuItem> list1 = (IList<PluginMenuItem>)ht[id];
                        //1. Process menu items and update icon  in menu items
                        List<PluginMenuItem> processedList = new List<PluginMenuItem>();
                        foreach (PluginMenuItem item in list1)
                        {
                            // Each item is rebuilt through the PluginMenuItem constructor, and the
                            // icon rewrite works on these new items in processedList.
                            PluginMenuItem newItem = new PluginMenuItem(item);
                            processedList.Add(newItem);
                        }
                        ProcessIconForMenuList(processedList);
                        PluginsEntity p = GetPlugin(id);
                        // Menus from a plugin are written only if it is both in the running list
                        // and loaded. A plugin unloaded between collection and this check is
                        // dropped.
                        bool isRunning = IsPluginLoaded(id);
                        if (list1 != null && p != null && isRunning)
                        {
                            // Application is the current process's main module file name. Shell
                            // entries identify the plugin by PluginID and leave Command unset.
                            GenericMenuInfo info = new GenericMenuInfo() { PluginName = p.Name, Application = Process.GetCurrentProcess().MainModule.FileName, PluginID = p.PluginId.ToString() };
                            info.Menus = processedList.ToList();
                            list.List.Add(info);
                        }
                    }
                }


                //Application scope menues
                Hashtable httemp = Program.Instance.PluginRuntime.GetApplicationMenus();
                if (httemp != null && httemp.Count > 0)
                {
                    foreach (Guid id in httemp.Keys)
                    {
                        IList<PluginMenuItem> list1 = (IList<PluginMenuItem>)httemp[id];
                        //1. Process menu items and update icon  in menu items
                        List<PluginMenuItem> processedList = new List<PluginMenuItem>();
                        foreach (PluginMenuItem item in list1)
                        {
                            PluginMenuItem newItem = new PluginMenuItem(item);
                            processedList.Add(newItem);
                        }
                        ProcessIconForMenuList(processedList);
                        PluginsEntity p = GetPlugin(id);
                        bool isRunning = IsPluginLoaded(id);
                        if (list1 != null && p != null && isRunning)
                        {
                            // Application-scope entries identify the plugin through Command
                            // instead. For example, an id of 1b4e28ba-2fa1-11d2-883f-0016d3cca427
                            // gives "pid=1b4e28ba-2fa1-11d2-883f-0016d3cca427;".
                            GenericMenuInfo info = new GenericMenuInfo() { PluginName = p.Name, Application = Process.GetCurrentProcess().MainModule.FileName, Command = string.Format(ShellMenu_Command, p.PluginId) };
                            info.Menus = processedList.ToList();
                            hostappMenuList.List.Add(info);
                            #region Attempting to test serialize
                            try
                            {
                                // The result of this serialization is discarded. A failure is only
                                // logged and does not stop the entry from being included.
                                info.ToXml();
                            }
                            catch (Exception ee)
                            {
                                LogHelper.LogException(ee);
                            }
                            #endregion
                        }
                    }
                }
                // Assigned only after both lists are built. If anything above threw, the file is
                // written with a MenuConfiguration that has neither list set.
                menuConfig.ShellMenus = list;
                menuConfig.ApplicationMenus = hostappMenuList;
            }
            catch (Exception ee)
            {
                LogHelper.LogException(ee);
            }
            finally
            {
                if (menuConfig != null)
                {
                    // An exception from building the XML or writing the file is not caught here,
                    // so it reaches the caller, including from OnChangeConfiguration's finally
                    // block.
                    File.WriteAllText(filename, menuConfig.ToXml());
                }
            }
        }

        /// <summary>
        /// Only a plugin that is loaded and not busy is unloaded, unless forceUnload is set. The
        /// non-short-circuit | evaluates both sides before forceUnload is applied.
        /// </summary>
        public void UnloadPlugin(Guid id, bool forceUnload = false)
        {
            if ((IsPluginLoaded(id) && !IsPluginBusy(id)) | forceUnload)
            {
                try
                {
                    LogHelper.LogInformation("PluginRuntimeManager -> UnloadPlugin -> unload plugin request received ID= " + id.ToString());
                    // The Hashtable indexer yields null for a missing key, so a forced unload of
                    // an unregistered id skips the runtime step and goes straight to removing
                    // entries.
                    PluginRunTime pr = (PluginRunTime)_runtimemap[id.ToString()];
                    if (pr != null)
                    {
                        // If the runtime refuses to unload, both the map entry and the list entry
                        // are kept, so the plugin still counts as loaded.
                        bool status = pr.Unload();
                        if (!status)
                        {
                            LogHelper.LogInformation("PluginRuntimeManager -> UnloadPlugin -> unload plugin failed");
                            return;
                        }
                    }
                    _runtimemap.Remove(id.ToString());
                    // Removes the first entity with this id. Breaking right after Remove is what
                    // keeps the foreach from continuing over a modified list.
                    foreach (PluginsEntity p in _currntRuntimePlugins)
                    {
                        if (p.PluginId == id)
                        {
                            _currntRuntimePlugins.Remove(p);
                            break;
                        }
                    }
                    LogHelper.LogInformation("PluginRuntimeManager -> UnloadPlugin -> unload plugin request completed ID= " + id.ToString());
                }
                catch (Exception ee)
                {
                    LogHelper.LogException(ee);
                }
            }
            else
            {
                LogHelper.LogInformation("PluginRuntimeManager -> UnloadPlugin -> unload plugin failed because plugin busy");
            }
        }

        /// <summary>
        /// Returns true only after a runtime loads and is registered in both collections. A missing
        /// file or an already loaded name is raised as an exception, which the outer catch turns
        /// into false.
        /// </summary>
        public bool LoadPlugin(PluginsEntity p)
        {
            try
            {
                if (!IsPluginExists(p))
                {
                    throw new Exception("PluginRuntimeManager -> LoadPlugin -> Plguin not exisist : " + p.Name);
                }
                else
                {
                    if (IsPluginLoaded(p.Name))
                    {
                        throw new Exception("PluginRuntimeManager -> LoadPlugin -> Plugin already loaded : " + p.Name);
                    }
                    else
                    {
                        LogHelper.LogInformation($"PluginRuntimeManager -> LoadPlugin started for plugin={p.Name}");
                        // The pipeline root is the app-data folder itself. The plugin folders sit
                        // in its AddIns subfolder, as GetPluginsRootFolder shows.
                        string pluginRoot = Path.Combine(new string[] { Program.Instance.CurrentMellaTiaSettings.UserAppDataPath });

                        // Rebuilds the add-in store caches before searching, so assemblies dropped
                        // in since the last build can be found. The returned warnings are ignored.
                        AddInStore.Rebuild(pluginRoot);
                        // Finds add-ins that expose HostPluginView. A token is used when its name
                        // matches the entity name, ignoring case.
                        var tokens = AddInStore.FindAddIns(typeof(HostPluginView), pluginRoot);

                        foreach (AddInToken t in tokens)
                        {
                            bool found = false;
                            if (string.Compare(p.Name, t.Name, true) == 0)
                            {
                                found = true;
                            }
                            if (found)
                            {
                                try
                                {
                                    // A failed load, or an exception for one matching token, is
                                    // logged, and the loop moves on to the next matching token.
                                    PluginRunTime prt = new PluginRunTime(p, t);
                                    bool status = prt.Load(AddInSecurityLevel.FullTrust);
                                    if (status)
                                    {
                                        if (_currntRuntimePlugins == null)
                                        {
                                            _currntRuntimePlugins = new List<PluginsEntity>();
                                        }
                                        _currntRuntimePlugins.Add(p);
                                        if (_runtimemap == null)
                                        {
                                            _runtimemap = new Hashtable();
                                        }
                                        // Hashtable.Add throws on a duplicate key. Since the
                                        // plugin is already in the list by then, a second
                                        // registration under the same id would leave the list and
                                        // map out of step, and the exception reaches the outer
                                        // catch.
                                        _runtimemap.Add(p.PluginId.ToString(), prt);
                                        LogHelper.LogInformation($"PluginRuntimeManager -> LoadPlugin Completed plugin={p.Name}");
                                        return true;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    LogHelper.LogException(ex);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ee)
            {
                LogHelper.LogException(ee);
            }
            return false;
        }

        /// <summary>
        /// Returns the AppDomain of the plugin's runtime, or null when no runtime is registered
        /// under the id.
        /// </summary>
        public AppDomain GetAppDomainForPlugin(Guid id)
        {
            PluginRunTime prt = GetPluginRuntime(id);
            if (prt != null)
            {
                return prt.GetAD();
            }
            return null;
        }

        /// <summary>
        /// Shell Shell menu handlers are used to update the Menu in mellatia agent client window resource dictonary. so its immediateley appear in mellatia agent
        /// </summary>
        /// <returns></returns>
        public Hashtable GetShellMenus()
        {
            // Keyed by boxed PluginId. Plugins without a runtime or with a null menu list are left
            // out, so an empty table means there are no shell menus.
            Hashtable ht = new Hashtable();
            if (_currntRuntimePlugins != null)
            {
                foreach (var p in _currntRuntimePlugins)
                {
                    PluginRunTime prt = GetPluginRuntime(p.PluginId);
                    if (prt != null)
                    {
                        IList<PluginMenuItem> items = prt.Invoke_GetShellMenus();
                        if (items != null)
                        {
                            ht.Add(p.PluginId, items);
                        }
                    }
                }
            }
            return ht;
        }
        /// <summary>
        /// Application menus will be trgiggered throug the plugin hostApplication process, refelcts in application menus
        /// </summary>
        /// <returns></returns>
        public Hashtable GetApplicationMenus()
        {
            // Same collection pattern as GetShellMenus, but reads each runtime's application-scope
            // menus.
            Hashtable ht = new Hashtable();
            if (_currntRuntimePlugins != null)
            {
                foreach (var p in _currntRuntimePlugins)
                {
                    PluginRunTime prt = GetPluginRuntime(p.PluginId);
                    if (prt != null)
                    {
                        IList<PluginMenuItem> items = prt.InVoke_GetApplicationMenus();
                        if (items != null)
                        {
                            ht.Add(p.PluginId, items);
                        }
                    }
                }
            }
            return ht;
        }
        /// <summary>
        /// Same collection pattern for host-application menus, logging as it goes. The table is
        /// keyed by boxed PluginId.
        /// </summary>
        public Hashtable GetHostApplicationMenus()
        {
            Hashtable ht = new Hashtable();
            if (_currntRuntimePlugins != null)
            {
                LogHelper.LogInformation("_currntRuntimePlugins not null");
                foreach (var p in _currntRuntimePlugins)
                {
                    LogHelper.LogInformation("Plugin Entiity");
                    PluginRunTime prt = GetPluginRuntime(p.PluginId);
                    if (prt != null)
                    {
                        IList<PluginMenuItem> items = prt.InVoke_GetHostApplicationMenus();
                        if (items != null)
                        {
                            ht.Add(p.PluginId, items);
                        }
                    }
                }
            }
            return ht;
        }
        /// <summary>
        /// Wraps the menu id in a one-message PluginMessage addressed to the plugin, with command
        /// "menu", and delivers it synchronously with no sender.
        /// </summary>
        public void SendMenuMessageToPlugin(Guid pluginID, string menuId)
        {
            PluginRunTime pr = GetPluginRuntime(pluginID);
            if (pr != null)
            {
                PluginMessage msg = new PluginMessage();
                msg.PluginID = pluginID.ToString();
                msg.MessageList = new List<Message>();
                msg.MessageList.Add(new Message());
                msg.MessageList[0].PluginId = msg.PluginID;
                msg.MessageList[0].Type = MessageType.HostApplicationMenuMessage;
                msg.MessageList[0].Command = "menu";
                msg.MessageList[0].Data = menuId;
                LogHelper.LogInformation(String.Format("PluginRuntimeManager -> SendMenuMessageToPlugin . plugin id ={0}, menuID={1}", pluginID, menuId));
                // The call runs on the caller's thread, unlike SendPluginMessage, which hands
                // non-host messages to a task.
                pr.InVoke_OnPluginMessage(null, msg);
                LogHelper.LogInformation(String.Format("PluginRuntimeManager -> SendMenuMessageToPlugin . InVoke_OnPluginMessage . plugin id ={0}, menuID={1}", pluginID, menuId));
            }
            else
            {
                LogHelper.LogError(string.Format("PluginRuntimeManager -> SendMenuMessageToPlugin -> Failed to send application menu message pid{0} mid{1}", pluginID, menuId));
            }
        }
        /// <summary>
        /// Returns the first running plugin marked IsPrimary, in list order, or Guid.Empty when
        /// there is none.
        /// </summary>
        public Guid GetDefaultPlugin()
        {
            Guid ret = Guid.Empty;
            if (_currntRuntimePlugins != null)
            {
                foreach (var p in _currntRuntimePlugins)
                {
                    if (p.IsPrimary)
                    {
                        ret = p.PluginId;
                        break;
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// Delivers the same message object to every running plugin in list order.
        /// </summary>
        public void SendMessageToAllPlugins(SenderInfo sender, PluginMessage m)
        {
            try
            {
                if (_currntRuntimePlugins != null)
                {
                    foreach (var p in _currntRuntimePlugins)
                    {
                        // Each delivery has its own try, so one plugin throwing does not stop
                        // delivery to the others.
                        try
                        {
                            PluginRunTime pr = GetPluginRuntime(p.PluginId);
                            if (pr != null)
                            {
                                pr.InVoke_OnPluginMessage(sender, m);
                                LogHelper.LogInformation(String.Format("PluginRuntimeManager -> SendMessageToAllPlugins -> pr.InVoke_OnPluginMessage -- plugin={0}", p.Name));
                            }
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogException(ex);
                        }
                    }
                }
            }
            catch (Exception ee)
            {
                LogHelper.LogException(ee);
            }
        }
        /// <summary>
        /// Resolves the recipient from message.PluginID and delivers the message synchronously.
        /// When the recipient cannot be resolved, the miss is logged and nothing else happens.
        /// </summary>
        public void SendNewMessageToPlugin(SenderInfo sender, PluginMessage message)
        {
            try
            {
                LogHelper.LogDebug(string.Format("PluginRuntimeManager -> SendNewMessageToPlugin. SenderInfo={0}, Message={1}", sender.ToXml(), message.ToXml()));
                Guid recpid = Guid.Empty;
                // A PluginID that is not a GUID, such as "abc", falls back to the primary plugin
                // instead of being dropped.
                if (!Guid.TryParse(message.PluginID, out recpid))
                {
                    LogHelper.LogError(string.Format("PluginRuntimeManager -> SendNewMessageToPlugin -> pipe message unable to parse message to sending to primiary val{0}", message.PluginID));
                    recpid = GetDefaultPlugin();
                }
                // Guid.Empty here means there is no primary plugin, or the id parsed to all zeros.
                // Either way it ends at the "unable to find" log below.
                if (recpid != Guid.Empty)
                {
                    PluginRunTime pr = GetPluginRuntime(recpid);
                    if (pr != null)
                    {
                        pr.InVoke_OnPluginMessage(sender, message);
                        LogHelper.LogInformation("PluginRuntimeManager -> SendNewMessageToPlugin -> Successfully send  message to plugin");
                        return;
                    }
                }
                LogHelper.LogError(string.Format("PluginRuntimeManager -> SendNewMessageToPlugin -> Unable to find plugin or runtime requ={0}", message.PluginID));
            }
            catch (Exception ee)
            {
                LogHelper.LogException(ee, "PluginRuntimeManager->SendNewMessageToPlugin failed");
            }
        }
        /// <summary>
        /// Builds a multi-line tooltip: the sync time, then the application version, then each
        /// running plugin's non-empty tooltip, one per line.
        /// </summary>
        public string GetToolTipMessage()
        {
            // For example, with one plugin returning "Queue: 3", the result is three lines:
            // "Synced At : …", "Abacus Agent v…", "Queue: 3".
            string message = string.Format("Synced At : {0}", Program.Instance.DCM.LastRefershTime());
            message += string.Format("{0}Abacus Agent v{1}", System.Environment.NewLine, Program.Instance.Version);

            if (_currntRuntimePlugins != null)
            {
                foreach (var p in _currntRuntimePlugins)
                {
                    PluginRunTime pr = GetPluginRuntime(p.PluginId);
                    if (pr != null)
                    {
                        string pmessage = pr.Invoke_GetTooltipMessage();
                        if (!string.IsNullOrEmpty(pmessage))
                        {
                            message += string.Format("{0}{1}", System.Environment.NewLine, pmessage);
                        }
                    }
                }
            }
            return message;
        }
        /// <summary>
        /// Concatenates each runtime's tooltip message with a newline before each one, so a
        /// non-empty result always starts with a newline. It is empty when no plugin contributes.
        /// </summary>
        public string GetPluginVersion()
        {
            string ret = string.Empty;
            if (_currntRuntimePlugins != null)
            {
                foreach (var p in _currntRuntimePlugins)
                {
                    PluginRunTime pr = GetPluginRuntime(p.PluginId);
                    if (pr != null)
                    {
                        string _ret = pr.Invoke_GetTooltipMessage();
                        if (!string.IsNullOrEmpty(_ret))
                        {
                            ret += string.Format("{0}{1}", System.Environment.NewLine, _ret);
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns null rather than an empty dictionary when no plugin supplies a settings control,
        /// or when an exception occurs before the first add.
        /// </summary>
        public Dictionary<PluginsEntity, FrameworkElement> GetSettingsControls()
        {
            Dictionary<PluginsEntity, System.Windows.FrameworkElement> ht = null;
            try
            {
                if (_currntRuntimePlugins != null)
                {
                    //Prioritized default settings uer interface offline plugin in 10.10
                    Guid defaultPlugin = GetDefaultPlugin();
                    PluginRunTime pr = GetPluginRuntime(defaultPlugin);
                    if (pr != null)
                    {
                        FrameworkElement element = pr.Invoke_GetSettingsControl();
                        if (element != null)
                        {
                            if (ht == null)
                            {
                                ht = new Dictionary<PluginsEntity, FrameworkElement>();
                            }
                            // The primary's entry is keyed by the runtime's own PluginEntity,
                            // while the others are keyed by the list entity.
                            ht.Add(pr.PluginEntity, element);
                        }
                    }

                    foreach (var p in _currntRuntimePlugins)
                    {
                        // A duplicate key makes Dictionary.Add throw. The catch then returns
                        // whatever was collected up to that point.
                        if (p.PluginId != defaultPlugin)
                        {
                            pr = GetPluginRuntime(p.PluginId);
                            if (pr != null)
                            {
                                FrameworkElement element = pr.Invoke_GetSettingsControl();
                                if (element != null)
                                {
                                    if (ht == null)
                                    {
                                        ht = new Dictionary<PluginsEntity, FrameworkElement>();
                                    }
                                    ht.Add(p, element);
                                }
                            }
                        }
                    }



                }
            }
            catch (Exception ee)
            {
                LogHelper.LogException(ee);
            }
            return ht;
        }
        #region Runtime Support

        /// <summary>
        /// Created on first request and cached, so every caller of GetSharedAppDomain gets the same
        /// domain.
        /// </summary>
        AppDomain _sharedAppdomain;
        public AppDomain GetSharedAppDomain()
        {
            //create if not create.
            if (_sharedAppdomain == null)
            {
                _sharedAppdomain = AppDomain.CreateDomain("Abacus_addin_shared_ad");
            }
            return _sharedAppdomain;
        }
        /// <summary>
        /// Get config details of shared process if any available.
        /// </summary>
        /// <returns></returns>
        public AddInController GetSharedProcess()
        {
            // Returns the controller of the first shared-process plugin, in list order, whose
            // runtime has one, or null otherwise.
            AddInController controller = null;
            if (_currntRuntimePlugins != null)
            {
                if (_currntRuntimePlugins.Count > 0)
                {
                    foreach (var entity in _currntRuntimePlugins)
                    {
                        if (entity.RuntimeOption == PluginIsolationMode.Mode_Shared_Process)
                        {
                            PluginRunTime pr = GetPluginRuntime(entity.PluginId);
                            if (pr != null)
                            {
                                controller = pr.GetAddinController();
                                if (controller != null)
                                {
                                    // Stops at the first non-null controller. A shared-process
                                    // plugin without a controller lets the search continue to the
                                    // next one.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return controller;
        }

        #endregion

        #endregion

        private void PrepareShellConfig()
        {
        }
    }
}
