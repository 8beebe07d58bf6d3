using System;
using System.AddIn.Contract;
using DalvoZa.Business.Entity.AB;
using DalvoZa.Business.Entity.AM;
using DalvoZa.Business.Entity.DC;
using DalvoZa.Business.Entity.TR;
using DalvoZa.Popup.Data;

namespace DalvoZa.Popup.Host.Contracts
{
    /// <summary>
    /// The contract through which an add-in reaches the host runtime: paths, server settings,
    /// the user, notifications, plugin messages and the data cache (HostViewRuntimeAdapter on the
    /// host side, HostRuntimePluginViewAdapter on the add-in side).
    /// </summary>
    public interface IHostRuntime : IContract
    {
        string GetInstallPath();
        string GetTempPath();
        string GetAppDataPath();
        Version GetAppVersion();
        string GetPrimaryServerAddress();
        int GetPrimaryServerPort();
        int GetNetworkMode();
        bool GetServerUseSSL();
        string FirstName();
        string MiddleName();
        string LastName();
        string LoginID();
        string AbacusDBID();
        string PIN();
        string EmailAddress();
        string Department();
        string ExternalID();
        string GetPluginSpecifUserRef(string id);
        void SetPluginSpecifiUserRef(string id, string value);
        int GetApplicationClientPort();
        void OnChangeUserContext(UserContext userContext);
        void ShowNotificationMessage(NotifyIconMessageArgs args);
        void SendPluginMessage(SenderInfo sender, PluginMessage message);
        void OnChangeSettings(string Name);
        bool IsPluginAvailable(string Name);
        bool IsPluginAvailableInConfiguration(string Name);
        PluginsEntity GetPluginByName(string PluginName);
        UserContext AuthenticateAbacusUser(string mode, string UserNameOrEmailId, string passwordOrPin);
        bool IsPluginBusy(Guid Pluginid);
        AccountsEntity GetAccountInfo();
        IDataCacheManager DataCacheManager();
    }
}
