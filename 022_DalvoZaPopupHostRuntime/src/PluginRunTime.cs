/*
 * Wraps one plugin, described by a PluginsEntity and an AddInToken, and manages its lifetime in
 * the host. Load checks that both are present, then ProcessLoad activates the token into a
 * HostPluginView and passes the stored settings to the plugin through Initalize. IsLoaded needs
 * all three of the entity, the token and the view, and the version, app-domain and unload methods
 * depend on it. The Invoke_ members forward straight to the view without checking it, so they need
 * a successful Load first. Unload notifies the plugin, waits, and then shuts its add-in controller
 * down.
 */
using DalvoZa.Business.Entity.AB;
using DalvoZa.Common;
using DalvoZa.LogManagement;
using DalvoZa.Popup.Data;
using DalvoZa.Popup.Host.HostViews;
using System;
using System.AddIn.Hosting;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Security.Policy;
using System.Threading;
using Abacus.ServiceApi.Helpers;
using DalvoZa.Business.Entity.TR;
namespace DalvoZa.Popup.Host.Runtime
{
    public class PluginRunTime
    {
        /// <summary>
        /// OnChangePluginConfig replaces this whole entity when a config with a matching name
        /// arrives, and Initalize can overwrite its Settings.
        /// </summary>
        PluginsEntity _pluginInfo;
        
        AddInToken _token;

        /// <summary>
        /// Only ProcessLoad assigns this. It stays null until activation succeeds, and Unload does
        /// not clear it.
        /// </summary>
        HostPluginView _pluginView = null;

        /// <summary>
        /// Only the out-of-process activation branches assign this; the other modes leave it null.
        /// </summary>
        AddInProcess _pexternalProcess;


        public HostPluginView PluginView
        {
            get { return _pluginView; }
        }

        public PluginsEntity PluginEntity
        {
            get
            {
                return _pluginInfo;
            }
            
        }

        /// <summary>
        /// Returns null while no view has been activated, so the controller lookup is never given a
        /// null view.
        /// </summary>
        public AddInController GetAddinController()
        {
            AddInController con = null;
            if (_pluginView != null)
            {
                con = AddInController.GetAddInController(_pluginView);
            }
            return con;
        }


        /// <summary>
        /// Falls back to an empty string when GetAD cannot resolve a domain, which keeps log lines
        /// such as the one in Initalize safe to format.
        /// </summary>
        public string GetADToString()
        {
            AppDomain ad = this.GetAD();
            if (ad != null)
            {
                return ad.FriendlyName;
            }
            return string.Empty;
        }


        /// <summary>
        /// Any exception from the controller lookup is logged and swallowed here. The result is
        /// then null, the same as for an unloaded plugin.
        /// </summary>
        public AppDomain GetAD()
        {
            try
            {
                if (this.IsLoaded)
                {
                    AddInController con = AddInController.GetAddInController(_pluginView);
                    return con.AppDomain;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
            return null;
        }

        /// <summary>
        /// Throws when not loaded, unlike the Invoke_ forwarders, which would use a null view.
        /// </summary>
        public Version GetPluginVersion()
        {
            if (!IsLoaded)
                throw new Exception("Plugin not loaded");
            return _pluginView.GetVersion();
        }

        public bool IsLoaded
        {
            get
            {
                if (_pluginInfo != null && _token != null && _pluginView != null)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Only stores the entity and token; nothing is activated until Load is called.
        /// </summary>
        public PluginRunTime(PluginsEntity p, AddInToken token)
        {
            _pluginInfo = p;
            _token = token;
        }

        /// <summary>
        /// -1 means no plugin entity is available. Otherwise the value is the entity's
        /// BuildTimeUtc.
        /// </summary>
        public long CreateTimeStamp
        {
            get
            {
                if (_pluginInfo != null)
                    return _pluginInfo.BuildTimeUtc;
                return -1;
            }
        }
        /// <summary>
        /// Hands the host's plugin runtime and the settings to the view. The entity's Settings is
        /// overwritten only when UpdateSettings is true, and this happens even if no view exists
        /// yet. ProcessLoad uses the default false, so loading never changes the stored settings.
        /// Exceptions go back to the caller.
        /// </summary>
        public void Initalize(string settings, bool UpdateSettings = false)
        {
            try
            {
                if (_pluginView != null)
                {
                    _pluginView.Initalize(Program.Instance.PluginRuntime, settings);
                    LogHelper.LogInformation(string.Format("plugin {0} is loaded ad={1}", _pluginInfo.Name, this.GetADToString()));

                }
                if (UpdateSettings && _pluginInfo != null)
                {
                    _pluginInfo.Settings = settings;
                }


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Accepts a config only when the names match, ignoring case: for example, "Clock" matches
        /// "clock". Any other name is ignored. The entity is replaced even when the plugin is not
        /// loaded, so a later Load starts with the new settings. A loaded plugin is told about the
        /// new settings at once.
        /// </summary>
        public void OnChangePluginConfig(PluginsEntity p)
        {
            try
            {
                if (p != null && _pluginInfo != null && string.Compare(p.Name, _pluginInfo.Name, true) == 0)
                {
                    _pluginInfo = p;

                    if (IsLoaded && _pluginView != null)
                    {
                        LogHelper.LogDebug("-- plugin settings changed for plugin " + _pluginInfo.Name);
                        _pluginView.OnChangePluginSettings(_pluginInfo.Settings);
                    }

                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }
        /// <summary>
        /// Reports failure as false instead of throwing. A missing entity or token, an activation
        /// error, or an exception from Initalize is logged here.
        /// </summary>
        public bool Load(AddInSecurityLevel securityLevel)
        {

            try
            {
                if (_pluginInfo == null)
                    throw new Exception("PluginRunTime-> Load -> Invalid plugin information");
                if (_token == null)
                    throw new Exception("PluginRunTime-> Load -> Invalid plugin token");
                return ProcessLoad(securityLevel);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }

            return false;

        }

        bool ProcessLoad(AddInSecurityLevel securityLevel)
        {
            LogHelper.LogInformation("plugin {0} runtimeloadmode {1}", _pluginInfo.Name, _pluginInfo.RuntimeOption.ToString());

            // The local mode is fixed to APPLICATION_APPDOMAIN, so the switch always takes that
            // branch whatever RuntimeOption was logged above.
            PluginIsolationMode _pluginIsolationMode = PluginIsolationMode.APPLICATION_APPDOMAIN;

            switch (_pluginIsolationMode)
            {
                case PluginIsolationMode.INPROC_SHARED_APPDOMAIN:
                    {

                        LogHelper.LogInformation("PluginRunTime -> ProcessLoad -> loading plugin shared appdomain");

                        // Every plugin loaded this way shares the one domain that the host runtime
                        // provides, and loading stops if there is none.
                        AppDomain _sharedAppDomain = Program.Instance.PluginRuntime.GetSharedAppDomain();
                        if (_sharedAppDomain == null)
                            throw new Exception("invalid shared domain");
                        _pluginView = _token.Activate<HostPluginView>(_sharedAppDomain);

                    }

                    break;
                case PluginIsolationMode.INPROC_NEW_APPDOMAIN:
                    {
                        LogHelper.LogInformation("PluginRunTime -> ProcessLoad -> loading plugin in Inporc_new_appdomain mode");

                        // Activating with only a security level makes the add-in system create a
                        // new app domain with that trust level.
                        _pluginView = _token.Activate<HostPluginView>(securityLevel);

                    }

                    break;
                case PluginIsolationMode.OUTPROC_SEPARATE:
                    {
                        LogHelper.LogInformation("PluginRunTime -> ProcessLoad -> Loading plugin as seperate process");

                        // Each plugin loaded this way gets its own external process.
                        _pexternalProcess = new AddInProcess();
                        _pluginView = _token.Activate<HostPluginView>(_pexternalProcess, securityLevel);
                        break;
                    }
                case PluginIsolationMode.OUTPROC_SHARED:
                    {
                        // The first plugin in this mode finds no shared controller and starts a
                        // process of its own. Later plugins activate into the existing
                        // controller's environment, which is that same process.
                        AddInController con = Program.Instance.PluginRuntime.GetSharedProcess();
                        if (con == null)
                        {
                            LogHelper.LogInformation("PluginRunTime -> ProcessLoad -> Loading plugin as seperate process for Outproc_shared as no pluign is loaded ");

                            _pexternalProcess = new AddInProcess();
                            _pluginView = _token.Activate<HostPluginView>(_pexternalProcess, securityLevel);
                            break;
                        }

                        LogHelper.LogInformation("PluginRunTime -> ProcessLoad -> Loading plugin as Outproc_shared ");
                        AddInEnvironment env = con.AddInEnvironment;
                        _pluginView = _token.Activate<HostPluginView>(env);

                    }

                    break;

                case PluginIsolationMode.APPLICATION_APPDOMAIN:
                    {
                        LogHelper.LogInformation("PluginRunTime -> ProcessLoad -> Loading addins in app's appdmona");

                        // Runs the plugin in the host's own domain, so it has no isolation from
                        // the host.
                        AppDomain _domain = AppDomain.CurrentDomain;
                        _pluginView = _token.Activate<HostPluginView>(_domain);

                    }
                    break;

                default:
                    break;
            }

            if (_pluginView != null)
            {
                // The plugin receives the entity's stored settings right after activation.
                Initalize(_pluginInfo.Settings);

                return true;
            }
            else
            {
                LogHelper.LogError("PluginRunTime-> Load -> Unable to load plugin");
            }

            return false;
        }

        /// <summary>
        /// Returns true only for a plugin that is loaded. A second call after a successful Unload
        /// still finds the view set and tries again.
        /// </summary>
        public bool Unload()
        {
            try
            {
                if (IsLoaded && _pluginInfo != null && _token != null && _pluginView != null)
                {

                    LogHelper.LogError(string.Format("unloading plugin name={0} id= {1}", _pluginInfo.Name, _pluginInfo.PluginId));

                    // The plugin is told that the application is closing, then given two seconds
                    // to react before its controller is shut down.
                    this._pluginView.OnApplicationClosing();
                    Thread.Sleep(2000);
                    AddInController con = AddInController.GetAddInController(_pluginView);
                    con.Shutdown();
                    LogHelper.LogError(string.Format("unloaded successfully plugin name={0} id= {1}", _pluginInfo.Name, _pluginInfo.PluginId));

                    // The fields are not reset, so IsLoaded still reports true after the shutdown.
                    return true;


                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }


            return false;
        }

        /// <summary>
        /// These forwarders call the view directly, so each one requires an earlier successful
        /// Load.
        /// </summary>
        public string Invoke_GetName()
        {
            return _pluginView.GetName();
        }

        public string Invoke_GetUniqueID()
        {
            return _pluginView.GetUniqueID();
        }
        public Version Invoke_GetVersion()
        {
            return _pluginView.GetVersion();
        }

        public string Invoke_GetCheckSum()
        {
            return _pluginView.GetCheckSum();
        }

        /// <summary>
        /// Does the same thing as Invoke_OnCloseSettinsgWindow below.
        /// </summary>
        public void OnCloseSettingsWindow()
        {
            _pluginView.OnCloseSettingsWindow();
        }

        public bool Invoke_IsBusy()
        {
            return _pluginView.IsBusy();
        }

        public IList<PluginMenuItem> Invoke_GetShellMenus()
        {
            return _pluginView.GetShellMenus();
        }
        public IList<PluginMenuItem> InVoke_GetApplicationMenus()
        {
            return _pluginView.GetApplicationMenus();
        }

        public IList<PluginMenuItem> InVoke_GetHostApplicationMenus()
        {
            return _pluginView.GetHostApplicationMenus();
        }

        public System.Windows.FrameworkElement Invoke_GetSettingsControl()
        {
            return _pluginView.GetSettingsControl();
        }

        /// <summary>
        /// Saving and cancelling are both left to the plugin's settings control, which
        /// Invoke_GetSettingsControl provides.
        /// </summary>
        public void Invoke_SaveSettings()
        {
             _pluginView.SaveSettings();
        }
        public void Invoke_CancelSettings()
        {
            _pluginView.CancelChanges();
        }

        /// <summary>
        /// The two doubles are whatever the plugin returns for its window position.
        /// </summary>
        public Tuple<double, double> GetWindowPosition()
        {
            return _pluginView.GetWindowPosition();
        }

        /// <summary>
        /// Passes a message and its sender to the plugin without changing them.
        /// </summary>
        public void InVoke_OnPluginMessage(DalvoZa.Business.Entity.TR.SenderInfo sender, DalvoZa.Business.Entity.DC.PluginMessage message)
        {
            _pluginView.OnPluginMessage(sender, message);
        }
        public string Invoke_GetTooltipMessage()
        {
            return _pluginView.GetTooltipMessage();
        }

        public void Invoke_OnCloseSettinsgWindow()
        {
            _pluginView.OnCloseSettingsWindow();
        }

        void ProcessLogFileIntegration()
        {
            if(_pluginView!=null)
            {
                AppDomain ad = this.GetAD();
                AppDomain cAD = AppDomain.CurrentDomain;
                if(ad!=null && cAD!=null)
                {
                    Evidence emp = new Evidence(cAD.Evidence);
                    AppDomainSetup adSetup = cAD.SetupInformation;
                    adSetup.ConfigurationFile = adSetup.ConfigurationFile;
                }               
            }
        }
    }
}
