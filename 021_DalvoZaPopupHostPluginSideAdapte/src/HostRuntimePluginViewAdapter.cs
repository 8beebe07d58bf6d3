/*
 * Presents the host's IHostRuntime contract to plug-in code as a HostRuntimePluginView, so the
 * plug-in calls ordinary view methods while each call is forwarded to the contract across the
 * add-in boundary. The constructor stores the contract and wraps it in a ContractHandle. Every
 * member then checks the stored contract: if it is set, the member forwards its arguments and
 * result unchanged. If it is null, the member falls back to a fixed default value.
 * PluginViewSideAdapter.Initalize builds a new instance for each call and hands it to the plug-in
 * view.
 */
using DalvoZa.Business.Entity.AB;
using DalvoZa.Business.Entity.AM;
using DalvoZa.Business.Entity.DC;
using DalvoZa.Popup.Host.Contracts;
using DalvoZa.Popup.Host.PluginViews;
using DalvoZa.Popup.Data;
using System;
using DalvoZa.Business.Entity.TR;
using System.AddIn.Pipeline;

namespace DalvoZa.Popup.Host.PluginSideAdapters
{
    public class HostRuntimePluginViewAdapter : HostRuntimePluginView
    {
        /// <summary>
        /// The host contract that every member forwards to. Only the constructor sets it, so the
        /// null checks below see whatever value was passed in.
        /// </summary>
        IHostRuntime _contract;
        /// <summary>
        /// Holds a lifetime token on the contract through ContractHandle. It is kept in a field so
        /// the token lasts as long as this adapter is reachable, and the host-side contract is not
        /// released while the plug-in can still call the runtime.
        /// </summary>
        private ContractHandle _handle;

        public HostRuntimePluginViewAdapter(IHostRuntime runtime)
        {
            _contract = runtime;
            // The runtime must also implement IContract, or this cast throws InvalidCastException
            // before the adapter is built.
            _handle = new ContractHandle((System.AddIn.Contract.IContract)_contract);
        }

        /// <summary>
        /// The path getters return String.Empty when no contract is held. Callers should treat an
        /// empty result as unknown, not as a usable path.
        /// </summary>
        public override string GetInstallPath()
        {
            if (_contract != null)
            {
                return _contract.GetInstallPath();
            }
            return string.Empty;
        }

        public override string GetTempPath()
        {
            if (_contract != null)
            {
                return _contract.GetTempPath();
            }
            return string.Empty;
        }

        public override string GetAppDataPath()
        {
            if (_contract != null)
            {
                return _contract.GetAppDataPath();
            }
            return string.Empty;
        }
        public override Version GetAppVersion()
        {
            if (_contract != null)
            {
                return _contract.GetAppVersion();
            }
            return new Version("0.0.0.0");
        }
        public override string GetPrimaryServerAddress()
        {
            if (_contract != null)
            {
                return _contract.GetPrimaryServerAddress();
            }
            return string.Empty;
        }
        /// <summary>
        /// The int getters fall back to 0, except GetApplicationClientPort, which falls back to
        /// 9091.
        /// </summary>
        public override int GetPrimaryServerPort()
        {
            if (_contract != null)
            {
                return _contract.GetPrimaryServerPort();
            }
            return 0;
        }

        public override int GetNetworkMode()
        {
            if (_contract != null)
            {
                return _contract.GetNetworkMode();
            }
            return 0;
        }

        /// <summary>
        /// Unlike the other int getters, the fallback here is the fixed value 9091, not 0.
        /// </summary>
        public override int GetApplicationClientPort()
        {
            if (_contract != null)
            {
                return _contract.GetApplicationClientPort();
            }
            return 9091;
        }
        public override bool GetServerUseSSL()
        { 
            if (_contract != null)
            {
                return _contract.GetServerUseSSL();
            }
            return false;
        }
        /// <summary>
        /// The user detail getters from here through ExternalID forward every call to the contract
        /// with no caching, so each call goes to the host again. With no contract they yield
        /// String.Empty.
        /// </summary>
        public override string FirstName()
        {
            if (_contract != null)
            {
                return _contract.FirstName();
            }
            return String.Empty;
        }
        public override string MiddleName()
        {
            if (_contract != null)
            {
                return _contract.MiddleName();
            }
            return String.Empty;
        }
        public override string LastName()
        {
            if (_contract != null)
            {
                return _contract.LastName();
            }
            return String.Empty;
        }
        public override string LoginID()
        {
            if (_contract != null)
            {
                return _contract.LoginID();
            }
            return String.Empty;
        }
        public override string AbacusDBID()
        {
            if (_contract != null)
            {
                return _contract.AbacusDBID();
            }
            return String.Empty;
        }
        public override string PIN()
        {
            if (_contract != null)
            {
                return _contract.PIN();
            }
            return String.Empty;
        }
        public override string EmailAddress()
        {
            if (_contract != null)
            {
                return _contract.EmailAddress();
            }
            return String.Empty;
        }
        public override string Department()
        {
            if (_contract != null)
            {
                return _contract.Department();
            }
            return String.Empty;
        }
        public override string ExternalID()
        {
            if (_contract != null)
            {
                return _contract.ExternalID();
            }
            return String.Empty;
        }
        /// <summary>
        /// Reads the value for id through the host and pairs with the setter below. It returns
        /// String.Empty when no contract is held.
        /// </summary>
        public override string GetPluginSpecifUserRef(string id)
        {
            if (_contract != null)
            {
                return _contract.GetPluginSpecifUserRef(id);
            }
            return String.Empty;
        }
        /// <summary>
        /// With no contract the setter does nothing, so a later get through this adapter returns
        /// String.Empty, not the value passed here.
        /// </summary>
        public override void SetPluginSpecifiUserRef(string id,string value)
        {
            if (_contract != null)
            {
                _contract.SetPluginSpecifiUserRef(id,value);
            }
        }

        /// <summary>
        /// The void calls to the host (user context, notification, plugin message, settings change)
        /// are dropped silently when no contract is held, and the plug-in gets no error.
        /// </summary>
        public override void OnChangeUserContext(UserContext userContext)
        {
            if (_contract != null)
            {
                _contract.OnChangeUserContext(userContext);
            }
        }

        public override void ShowNotificationMessage(NotifyIconMessageArgs args)
        {
            if (_contract != null)
            {
                _contract.ShowNotificationMessage(args);
            }
        }

        public override void SendPluginMessage(SenderInfo sender, PluginMessage message)
        {
            if (_contract != null)
            {
                _contract.SendPluginMessage(sender, message);
            }
        }

        public override void  OnChangeSettings(string  Name)
        {
            if (_contract != null)
            {
                _contract.OnChangeSettings(Name);
            }
        }
        /// <summary>
        /// Both availability checks answer false without a contract, so every named plug-in then
        /// looks absent.
        /// </summary>
        public override bool IsPluginAvailable(string Name)
        {
            if (_contract != null)
            {
                return _contract.IsPluginAvailable(Name);
            }
            return false;
        }
        public override bool IsPluginAvailableInConfiguration(string Name)
        {
            if (_contract != null)
            {
                return _contract.IsPluginAvailableInConfiguration(Name); 
            }
            return false;
        }
        /// <summary>
        /// The object-returning members from here to the end return null without a contract.
        /// Callers must null-check the results of GetPluginByName, AuthenticateAbacusUser,
        /// GetAccountInfo and DataCacheManager.
        /// </summary>
        public override PluginsEntity GetPluginByName(string PluginName)
        {
            if (_contract != null)
            {
                return _contract.GetPluginByName(PluginName);
            }
            return null;
        }
        /// <summary>
        /// Passes mode and both credential strings to the host unchanged; the adapter does not
        /// check any of them itself.
        /// </summary>
        public override UserContext AuthenticateAbacusUser(string mode, string UserNameOrEmailId, string passwordOrPin)
        {
            if (_contract != null)
            {
                return _contract.AuthenticateAbacusUser(mode, UserNameOrEmailId, passwordOrPin);
            }
            return null;
        }
        /// <summary>
        /// Reports false (not busy) when no contract is held, whatever Pluginid is.
        /// </summary>
        public override bool IsPluginBusy(Guid Pluginid)
        {
            if (_contract != null)
            {
                return _contract.IsPluginBusy(Pluginid);
            }
            return false;
        }
        public override AccountsEntity GetAccountInfo()
        {
            if (_contract != null)
            {
                return _contract.GetAccountInfo();
            }
            return null;
        }
        public override IDataCacheManager DataCacheManager()
        {
            if (_contract != null)
            {
                return _contract.DataCacheManager();
            }
            return null;
        }
    }
}
