/*
 * Exposes the host's HostViewRuntime to plugins as an IHostRuntime contract: the class derives
 * from System.AddIn's ContractBase so it can cross the pipeline boundary, and
 * HostPluginViewAdapter.Initalize creates one on each call and hands it to the plugin. Each member
 * forwards to the wrapped view, covering install and data paths, server and network settings, the
 * current user's details, plugin-specific user references, plugin messaging, notifications and
 * plugin lookups. When the view is null every member returns a fallback instead of throwing: empty
 * strings, a zero version, 0, false or null, while void members do nothing; only the client-port
 * getter falls back to a non-zero number.
 */
using DalvoZa.Business.Entity.AB;
using DalvoZa.Business.Entity.AM;
using DalvoZa.Business.Entity.DC;
using DalvoZa.Business.Entity.TR;
using DalvoZa.Popup.Data;
using DalvoZa.Popup.Host.Contracts;
using DalvoZa.Popup.Host.HostViews;
using System;
using System.AddIn.Pipeline;

namespace DalvoZa.Popup.Host.HostSideAdapters
{
    /// <summary>
    /// ContractBase supplies the IContract lifetime-token and query members, so this class only
    /// implements the IHostRuntime calls.
    /// </summary>
    public class HostViewRuntimeAdapter : ContractBase, IHostRuntime
    {
        /// <summary>
        /// Set once in the constructor and possibly null, which is why every member checks it
        /// before delegating.
        /// </summary>
        private HostViewRuntime _view;

        public HostViewRuntimeAdapter(HostViewRuntime runtime)
        {
            _view = runtime;
        }

        public string GetInstallPath()
        {
            if (_view != null)
            {
                return _view.GetInstallPath();
            }

            return string.Empty;
        }

        public string GetTempPath()
        {
            if (_view != null)
            {
                return _view.GetTempPath();
            }

            return string.Empty;
        }

        public string GetAppDataPath()
        {
            if (_view != null)
            {
                return _view.GetAppDataPath();
            }

            return string.Empty;
        }

        public Version GetAppVersion()
        {
            if (_view != null)
            {
                return _view.GetAppVersion();
            }

            // Same zero-version fallback as HostPluginViewAdapter.GetVersion, so the plugin
            // receives a Version rather than null.
            return new Version("0.0.0.0");
        }

        public string GetPrimaryServerAddress()
        {
            if (_view != null)
            {
                return _view.GetPrimaryServerAddress();
            }

            return string.Empty;
        }

        public Int32 GetPrimaryServerPort()
        {
            if (_view != null)
            {
                return _view.GetPrimaryServerPort();
            }

            // 0 is the no-view result here and in GetNetworkMode, unlike GetApplicationClientPort
            // further down.
            return 0;
        }

        public Int32 GetNetworkMode()
        {
            if (_view != null)
            {
                return _view.GetNetworkMode();
            }
            return 0;
        }

        /// <summary>
        /// Each user-detail getter from here through ExternalID returns one string from the host
        /// view, or an empty string with no view, so an empty result does not tell a missing view
        /// from an empty field.
        /// </summary>
        public string FirstName()
        {
            if (_view != null)
            {
                return _view.FirstName();
            }

            return string.Empty;
        }

        public string MiddleName()
        {
            if (_view != null)
            {
                return _view.MiddleName();
            }

            return string.Empty;
        }

        public string LastName()
        {
            if (_view != null)
            {
                return _view.LastName();
            }

            return string.Empty;
        }

        public string LoginID()
        {
            if (_view != null)
            {
                return _view.LoginID();
            }

            return string.Empty;
        }

        public string AbacusDBID()
        {
            if (_view != null)
            {
                return _view.AbacusDBID();
            }

            return string.Empty;
        }

        public string PIN()
        {
            if (_view != null)
            {
                return _view.PIN();
            }

            return string.Empty;
        }

        public string EmailAddress()
        {
            if (_view != null)
            {
                return _view.EmailAddress();
            }

            return string.Empty;
        }

        public string Department()
        {
            if (_view != null)
            {
                return _view.Department();
            }

            return string.Empty;
        }

        public string ExternalID()
        {
            if (_view != null)
            {
                return _view.ExternalID();
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads the value the host view keeps under id, the counterpart of
        /// SetPluginSpecifiUserRef; with no view this returns an empty string and the setter drops
        /// the write.
        /// </summary>
        public string GetPluginSpecifUserRef(string id)
        {
            if (_view != null)
            {
                return _view.GetPluginSpecifUserRef(id);
            }

            return string.Empty;
        }

        public void SetPluginSpecifiUserRef(string id, string value)
        {
            if (_view != null)
            {
                _view.SetPluginSpecifiUserRef(id, value);
            }
        }

        public void OnChangeUserContext(UserContext userContext)
        {
            if (_view != null)
            {
                _view.OnChangeUserContext(userContext);
            }
        }

        public void ShowNotificationMessage(NotifyIconMessageArgs args)
        {
            if (_view != null)
            {
                _view.ShowNotificationMessage(args);
            }
        }

        /// <summary>
        /// Forwards an outgoing message and its sender information to the host view; with no view
        /// the message is dropped without error.
        /// </summary>
        public void SendPluginMessage(SenderInfo sender, PluginMessage message)
        {
            if (_view != null)
            {
                _view.SendPluginMessage(sender, message);
            }
        }

        public Int32 GetApplicationClientPort()
        {
            if (_view != null)
            {
                return _view.GetApplicationClientPort();
            }

            // Unlike the other numeric getters, the no-view fallback here is the fixed value 9091
            // rather than 0.
            return 9091;
        }

        public void OnChangeSettings(string Name)
        {
            if (_view != null)
            {
                _view.OnChangeSettings(Name);
            }
        }

        /// <summary>
        /// Both availability checks return false with no view, so a missing runtime looks the same
        /// as an absent plugin.
        /// </summary>
        public Boolean IsPluginAvailable(string Name)
        {
            if (_view != null)
            {
                return _view.IsPluginAvailable(Name);
            }
            return false;
        }

        public Boolean IsPluginAvailableInConfiguration(string Name)
        {
            if (_view != null)
            {
                return _view.IsPluginAvailableInConfiguration(Name);
            }
            return false;
        }

        public PluginsEntity GetPluginByName(string PluginName)
        {
            if (_view != null)
            {
                return _view.GetPluginByName(PluginName);
            }

            return null;
        }

        /// <summary>
        /// Passes mode and credentials to the host view unchanged; with no view it returns null
        /// without attempting authentication.
        /// </summary>
        public UserContext AuthenticateAbacusUser(string mode, string UserNameOrEmailId, string passwordOrPin)
        {
            if (_view != null)
            {
                return _view.AuthenticateAbacusUser(mode, UserNameOrEmailId, passwordOrPin);
            }

            return null;
        }

        public Boolean IsPluginBusy(Guid Pluginid)
        {
            if (_view != null)
            {
                return _view.IsPluginBusy(Pluginid);
            }

            return false;
        }

        public AccountsEntity GetAccountInfo()
        {
            if (_view != null)
            {
                return _view.GetAccountInfo();
            }

            return null;
        }

        public Boolean GetServerUseSSL()
        {
            if (_view != null)
            {
                return _view.GetServerUseSSL();
            }

            return false;
        }

        /// <summary>
        /// Returns whatever cache manager the host view supplies, or null with no view, so callers
        /// must null-check it before use.
        /// </summary>
        public IDataCacheManager DataCacheManager() 
        {
            if (_view != null)
            {
                return _view.DataCacheManager();
            }

            return null;
        }
    }
}
