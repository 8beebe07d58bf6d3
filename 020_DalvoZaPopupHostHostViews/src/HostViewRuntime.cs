using DalvoZa.Popup.Data;
using System;

namespace DalvoZa.Popup.Host.HostViews
{
    /// <summary>
    /// Runtime view
    /// </summary>
    public abstract class HostViewRuntime
    {
        /// <summary>
        /// Return the installation folder
        /// </summary>
        /// <returns>Path to installattion folder</returns>
        public abstract string GetInstallPath();

        /// <summary>
        /// Retrun the path to the Temp folder
        /// </summary>
        /// <returns>Path to the Temp folder</returns>
        public abstract string GetTempPath();

        /// <summary>
        /// Return the path to the AppData
        /// </summary>
        /// <returns>Path to the AppData</returns>
        public abstract string GetAppDataPath();

        /// <summary>
        /// Return the PCS Version
        /// </summary>
        /// <returns>PCS Version</returns>
        public abstract Version GetAppVersion();

        /// <summary>
        /// Platform to return the Server Address
        /// </summary>
        /// <returns>Server Address</returns>
        public abstract string GetPrimaryServerAddress();

        /// <summary>
        /// Platfrom to return the Port number
        /// </summary>
        /// <returns>Port number</returns>
        public abstract int GetPrimaryServerPort();

        /// <summary>
        /// Procfoem to return the NetworkMode
        /// </summary>
        /// <returns>NetworkMode Constants</returns>
        public abstract int GetNetworkMode();

        /// <summary>
        /// Platform to return the Logedin user's firstname
        /// </summary>
        /// <returns>First Name</returns>
        public abstract string FirstName();

        /// <summary>
        /// Platform to return the Logedin user's middle name
        /// </summary>
        /// <returns>Middle Name</returns>
        public abstract string MiddleName();

        /// <summary>
        /// Platform to return the Logedin user's Last name
        /// </summary>
        /// <returns>Last Name</returns>
        public abstract string LastName();

        /// <summary>
        /// Platform to return the Logedin user's LoginID 
        /// </summary>
        /// <returns>LoginID</returns>
        public abstract string LoginID();

        /// <summary>
        /// Platform to return the Logedin user's AbacusDBID 
        /// </summary>
        /// <returns>AbacusDBID</returns>
        public abstract string AbacusDBID();

        /// <summary>
        /// Platform to return the Logedin user's PIN /Access No
        /// </summary>
        /// <returns>PIN</returns>
        public abstract string PIN();

        /// <summary>
        /// Platform to return the Logedin user's Email Address
        /// </summary>
        /// <returns>Email Address</returns>
        public abstract string EmailAddress();

        /// <summary>
        /// Platform to return the Logedin user's Department
        /// </summary>
        /// <returns>Department</returns>
        public abstract string Department();

        /// <summary>
        /// Platform to return the Logedin user's ExternalID 
        /// </summary>
        /// <returns>ExternalID </returns>
        public abstract string ExternalID();

        /// <summary>
        /// Platform to return the Plugin specific UserReference details
        /// </summary>
        /// <param name="id">Identifier</param>
        public abstract string GetPluginSpecifUserRef(string id);

        /// <summary>
        /// Platform to update the Plugin specific UserReference details
        /// </summary>
        /// <param name="id">Identifier</param>
        /// <param name="value">Value</param>
        public abstract void SetPluginSpecifiUserRef(string id, string value);

        /// <summary>
        /// On User Context Change
        /// </summary>
        /// <param name="userContext">Authenticated user context</param>
        public abstract void OnChangeUserContext(UserContext userContext);

        /// <summary>
        /// Allow plugin to show a notification message
        /// </summary>
        /// <param name="args">Arguments</param>
        public abstract void ShowNotificationMessage(NotifyIconMessageArgs args);

        /// <summary>
        /// Allow plugin to send message to other plugins
        /// </summary>
        /// <param name="sender">Sender Plugin</param>
        /// <param name="message">Plugin Message</param>
        public abstract void SendPluginMessage(Business.Entity.TR.SenderInfo sender, Business.Entity.DC.PluginMessage message);

        /// <summary>
        /// Platform to return the Application Port Number
        /// </summary>
        public abstract int GetApplicationClientPort();

        /// <summary>
        /// Platform to Update the Plguin Setting
        /// </summary>
        /// <param name="Name"></param>
        public abstract void OnChangeSettings(string Name);

        /// <summary>
        /// Platfrom to check the Plugin Availability in pcs
        /// </summary>
        /// <param name="Name"></param>
        public abstract bool IsPluginAvailable(string Name);

        /// <summary>
        /// Platform to check the Plugin Availability in Configuration
        /// </summary>
        /// <param name="Name"></param>
        public abstract bool IsPluginAvailableInConfiguration(string Name);

        /// <summary>
        /// Platform to provide the Ref of the Plugin
        /// </summary>
        /// <param name="PluginName"></param>
        public abstract Business.Entity.AB.PluginsEntity GetPluginByName(string PluginName);

        /// <summary>
        /// Platform to authenticate the user and to provide the context
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="UserNameOrEmailId"></param>
        /// <param name="passwordOrPin"></param>
        public abstract UserContext AuthenticateAbacusUser(string mode, string UserNameOrEmailId, string passwordOrPin);

        /// <summary>
        /// Platform to check plugin busy status
        /// </summary>
        /// <param name="Pluginid"></param>
        public abstract bool IsPluginBusy(Guid Pluginid);

        /// <summary>
        /// Platform to provide the Account Info ref
        /// </summary>
        public abstract Business.Entity.AM.AccountsEntity GetAccountInfo();

        /// <summary>
        /// Platfrom to find if the Server Connection is Secured
        /// </summary>
        public abstract bool GetServerUseSSL();

        /// <summary>
        /// Get the Data Cache Manager for Plugin
        /// </summary>
        /// <returns><see cref="IDataCacheManager"/>Data cache manager</returns>
        public abstract IDataCacheManager DataCacheManager();
    }
}
