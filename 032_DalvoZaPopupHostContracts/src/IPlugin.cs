using System;
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using DalvoZa.Business.Entity.DC;
using DalvoZa.Business.Entity.TR;
using DalvoZa.Popup.Data;

namespace DalvoZa.Popup.Host.Contracts
{
    /// <summary>
    /// The contract between the host-side adapter (HostPluginViewAdapter) and the add-in-side
    /// adapter (PluginViewSideAdapter): one add-in as the host sees it.
    /// </summary>
    [AddInContract]
    public interface IPlugin : IContract
    {
        string GetName();
        string GetNameForDisplay();
        string GetUniqueID();
        Version GetVersion();
        string GetCheckSum();
        string GetTooltipMessage();
        void Initalize(IHostRuntime runtime, string PluginSettings);
        IListContract<PluginMenuItem> GetShellMenus();
        IListContract<PluginMenuItem> GetApplicationMenus();
        IListContract<PluginMenuItem> GetHostApplicationMenus();
        void OnApplicationStart();
        void OnApplicationClosing();
        void OnPluginMessage(SenderInfo sender, PluginMessage message);
        INativeHandleContract GetSettingsControl();
        void SaveSettings();
        void CancelChanges();
        void OnCloseSettingsWindow();
        void OnChangePluginSettings(string settings);
        bool IsBusy();
        Tuple<double, double> GetWindowPosition();
    }
}
