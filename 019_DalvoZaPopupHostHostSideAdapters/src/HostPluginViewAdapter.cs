/*
 * Adapts an add-in's IPlugin contract to the HostPluginView type the host codes against, so host
 * calls cross the add-in pipeline boundary. Nearly every member forwards to the held contract and,
 * when that contract is null, returns a neutral value (empty string, false, a zero version, a (-1,
 * -1) position or a null list) instead of throwing. Initalize sets up the reverse direction: it
 * wraps the host's runtime in a HostViewRuntimeAdapter and passes it to the plugin, which then
 * calls back into the host through that contract.
 */
using System;
using System.AddIn.Pipeline;
using System.Windows;
using System.Collections.Generic;
using System.AddIn.Contract;
using DalvoZa.Popup.Data;
using DalvoZa.Business.Entity.DC;
using DalvoZa.Business.Entity.TR;
using DalvoZa.Popup.Host.HostViews;
using DalvoZa.Popup.Host.Contracts;

namespace DalvoZa.Popup.Host.HostSideAdapters
{
    /// <summary>
    /// The attribute lets the System.AddIn pipeline find this type as the host-side adapter; its
    /// single IPlugin constructor parameter is how the pipeline hands over the activated contract.
    /// </summary>
    [HostAdapter]
    public class HostPluginViewAdapter : HostPluginView
    {
        private IPlugin _contract;
        /// <summary>
        /// A ContractHandle takes a lifetime token on the contract, keeping the add-in side alive
        /// while this adapter is reachable.
        /// </summary>
        public ContractHandle _handle;

        public HostPluginViewAdapter(IPlugin contract)
        {
            _contract = contract;
            _handle = new ContractHandle(_contract);
        }

        public override string GetName()
        {
            if (_contract != null)
            {
                return _contract.GetName();
            }

            return string.Empty;
        }

        public override string GetUniqueID()
        {
            if (_contract != null)
            {
                return _contract.GetUniqueID();
            }

            return string.Empty;
        }

        public override Version GetVersion()
        {
            if (_contract != null)
            {
                return _contract.GetVersion();
            }

            return new Version("0.0.0.0");
        }

        public override string GetCheckSum()
        {
            if (_contract != null)
            {
                return _contract.GetCheckSum();
            }

            return string.Empty;
        }

        public override string GetTooltipMessage()
        {
            if (_contract != null)
            {
                return _contract.GetTooltipMessage();
            }

            return string.Empty;
        }

        public override void Initalize(HostViewRuntime runtime, String PluginSettings)
        {
            // Built even when the contract is null; the plugin keeps this IHostRuntime to reach
            // host paths, user details and messaging.
            HostViewRuntimeAdapter adapter = new HostViewRuntimeAdapter(runtime);
            if (_contract != null)
            {
                _contract.Initalize(adapter, PluginSettings);
            }
        }

        public override IList<PluginMenuItem> GetHostApplicationMenus()
        {
            // Stays null both when no contract is held and when the plugin returns no list
            // contract, so callers must handle null apart from an empty list; the other two menu
            // getters follow the same pattern.
            IList<PluginMenuItem> menuItems = null;
            if (_contract != null)
            {
                IListContract<PluginMenuItem> iListContract = _contract.GetHostApplicationMenus();

                if (iListContract != null)
                {
                    // CollectionAdapters.ToIList turns the cross-boundary list contract into an
                    // IList the host can enumerate.
                    menuItems = CollectionAdapters.ToIList(iListContract);
                }
            }
            return menuItems;
        }

        public override IList<PluginMenuItem> GetShellMenus()
        {
            IList<PluginMenuItem> menuItems = null;
            if (_contract != null)
            {
                IListContract<PluginMenuItem> iListContract = _contract.GetShellMenus();

                if (iListContract != null)
                {
                    menuItems = CollectionAdapters.ToIList(iListContract);
                }
            }
            return menuItems;
        }

        public override IList<PluginMenuItem> GetApplicationMenus()
        {
            IList<PluginMenuItem> menuItems = null;
            if (_contract != null)
            {
                IListContract<PluginMenuItem> iListContract = _contract.GetApplicationMenus();

                if (iListContract != null)
                {
                    menuItems = CollectionAdapters.ToIList(iListContract);
                }
            }
            return menuItems;
        }

        public override void OnApplicationStart()
        {
            if (_contract != null)
            {
                _contract.OnApplicationStart();
            }
        }

        public override void OnApplicationClosing()
        {
            if (_contract != null)
            {
                _contract.OnApplicationClosing();
            }
        }

        public override void OnPluginMessage(SenderInfo sender, PluginMessage message)
        {
            if (_contract != null)
            {
                _contract.OnPluginMessage(sender, message);
            }
        }

        public override FrameworkElement GetSettingsControl()
        {
            // FrameworkElementAdapters.ContractToViewAdapter turns the plugin's settings UI
            // contract back into a WPF element the host can place in its own visual tree.
            return FrameworkElementAdapters.ContractToViewAdapter(this._contract.GetSettingsControl());
        }

        public override void SaveSettings()
        {
            if (_contract != null)
            {
                _contract.SaveSettings();
            }
        }

        public override void CancelChanges()
        {
            if (_contract != null)
            {
                _contract.CancelChanges();
            }
        }

        public override void OnCloseSettingsWindow()
        {
            if (_contract != null)
            {
                _contract.OnCloseSettingsWindow();
            }
        }

        public override void OnChangePluginSettings(string settings)
        {
            if (_contract != null)
            {
                _contract.OnChangePluginSettings(settings);
            }
        }

        public override bool IsBusy()
        {
            if (_contract != null)
            {
                return _contract.IsBusy();
            }

            return false;
        }

        public override Tuple<double, double> GetWindowPosition()
        {
            if (_contract != null)
            {
                return _contract.GetWindowPosition();
            }

            // (-1, -1) is the no-contract result, returned in place of a real position.
            return new Tuple<double, double>(-1, -1);
        }
    }
}
