/*
 * Declares the host services a plugin can call: application paths and version, server connection
 * settings, details of the signed-in user, per-plugin user values, notifications, messages between
 * plugins, plugin lookup, authentication, account info and a data cache. Every member is abstract,
 * so all behavior comes from the concrete class the host supplies. A plugin receives an instance
 * of it through PluginView.Initalize.
 */
using System.AddIn.Pipeline;
using System;
using DalvoZa.Popup.Data;
using DalvoZa.Business.Entity.TR;
using DalvoZa.Business.Entity.DC;
using DalvoZa.Business.Entity.AM;
using DalvoZa.Business.Entity.AB;

namespace DalvoZa.Popup.Host.PluginViews
{
    /// <summary>
    /// The AddInBase attribute from System.AddIn marks this class as a view type the add-in
    /// pipeline can pass across the add-in boundary.
    /// </summary>
    [AddInBase()]
    public abstract class HostRuntimePluginView
    {
        #region "APPLICATION DETAIL"
        public abstract string GetInstallPath();
        public abstract string GetTempPath();
        public abstract string GetAppDataPath();
        public abstract Version GetAppVersion();

        public abstract string GetPrimaryServerAddress();

        public abstract int GetPrimaryServerPort();

        public abstract int GetNetworkMode();

        public abstract bool GetServerUseSSL();


        #endregion
        #region "USER DETAIL"
        public abstract string FirstName();
        public abstract string MiddleName();

        public abstract string LastName();
        public abstract string LoginID();
        public abstract string AbacusDBID();
        public abstract string PIN();
        public abstract string EmailAddress();
        public abstract string Department();
        public abstract string ExternalID();
        #endregion

        /// <summary>
        /// These two members form a get/set pair keyed by the same string id.
        /// </summary>
        public abstract string GetPluginSpecifUserRef(string id);
        public abstract void SetPluginSpecifiUserRef(string id, string value);
        public abstract int GetApplicationClientPort();
        public abstract void OnChangeUserContext(UserContext userContext);

        public abstract void ShowNotificationMessage(NotifyIconMessageArgs args);
        /// <summary>
        /// Takes the same SenderInfo and PluginMessage types that PluginView.OnPluginMessage
        /// receives.
        /// </summary>
        public abstract void SendPluginMessage(SenderInfo sender, DalvoZa.Business.Entity.DC.PluginMessage message);
        public abstract void OnChangeSettings(string Name);
        public abstract bool IsPluginAvailable(string Name);
        public abstract bool IsPluginAvailableInConfiguration(string Name);
        public abstract PluginsEntity GetPluginByName(string PluginName);
        /// <summary>
        /// The mode is a plain string, so which mode values select user name or email, and password
        /// or PIN, is decided by the implementation.
        /// </summary>
        public abstract UserContext AuthenticateAbacusUser(string mode, string UserNameOrEmailId, string passwordOrPin);
        /// <summary>
        /// This lookup takes a plugin Guid, while the other plugin queries here take a name string.
        /// </summary>
        public abstract bool IsPluginBusy(Guid Pluginid);
        public abstract AccountsEntity GetAccountInfo();
        public abstract IDataCacheManager DataCacheManager();

    }
}
