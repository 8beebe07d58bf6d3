/*
 * Exposes a plug-in's PluginView to the host as the IPlugin contract, turning each contract call
 * into a call on the wrapped view. Most members delegate directly. The others convert types so
 * values can cross the add-in boundary: the host runtime is wrapped in
 * HostRuntimePluginViewAdapter before it reaches the view, menu lists become IListContract
 * wrappers, and the settings control becomes a native handle contract.
 */
using System;
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using System.Collections.Generic;
using DalvoZa.Business.Entity.DC;
using DalvoZa.Popup.Host.Contracts;
using DalvoZa.Popup.Host.PluginViews;
using DalvoZa.Popup.Data;
using DalvoZa.Business.Entity.TR;

namespace DalvoZa.Popup.Host.PluginSideAdapters
{
    /// <summary>
    /// AddInAdapter marks this class as the add-in side adapter that the pipeline finds and builds
    /// around the view. ContractBase supplies the IContract members, such as lifetime token
    /// handling.
    /// </summary>
    [AddInAdapter]
    public class PluginViewSideAdapter : ContractBase , IPlugin
    {
        /// <summary>
        /// The plug-in view that every member calls. It is stored unchanged from the constructor
        /// and never replaced.
        /// </summary>
        private PluginView _view;

        public PluginViewSideAdapter(PluginView view)
        {
            _view = view;
        }

        public string GetName()
        {
            return _view.GetName();
        }
        public string GetNameForDisplay()
        {
            return _view.GetNameForDisplay();
        }
        public string GetUniqueID()
        {
            return _view.GetUniqueID();
        }
        public Version GetVersion()
        {
            return _view.GetVersion();
        }

        public string GetCheckSum()
        {
            return _view.GetCheckSum();
        }
        public string GetTooltipMessage()
        {
            return _view.GetTooltipMessage();
        }
        /// <summary>
        /// Builds a new runtime adapter on each call, so the view receives the host contract only
        /// as a HostRuntimePluginView and never holds IHostRuntime directly. PluginSettings is
        /// passed through unchanged.
        /// </summary>
        public void Initalize(IHostRuntime runtime, string PluginSettings)
        {
            HostRuntimePluginViewAdapter runtimeadapter = new HostRuntimePluginViewAdapter(runtime);
            _view.Initalize(runtimeadapter, PluginSettings);
        }
        /// <summary>
        /// A null list from the view is returned to the host as null. Otherwise
        /// CollectionAdapters.ToIListContract wraps the view's list so it can cross the boundary.
        /// The two menu methods below follow the same pattern.
        /// </summary>
        public System.AddIn.Contract.IListContract<DalvoZa.Popup.Data.PluginMenuItem> GetShellMenus()
        {
            System.AddIn.Contract.IListContract<DalvoZa.Popup.Data.PluginMenuItem> ShellMenus = null;
            IList<PluginMenuItem> ma = _view.GetShellMenus(); 
            if (ma != null)
            {
                ShellMenus = CollectionAdapters.ToIListContract<PluginMenuItem>(ma); 
            }
            return ShellMenus;
        }
        public System.AddIn.Contract.IListContract<DalvoZa.Popup.Data.PluginMenuItem> GetApplicationMenus()
        {
            System.AddIn.Contract.IListContract<DalvoZa.Popup.Data.PluginMenuItem> ApplicationMenus = null;
            IList<PluginMenuItem> ma = _view.GetApplicationMenus();
            if (ma != null)
            {
                ApplicationMenus = CollectionAdapters.ToIListContract<PluginMenuItem>(ma);
            }
            return ApplicationMenus;
        }
        public System.AddIn.Contract.IListContract<DalvoZa.Popup.Data.PluginMenuItem> GetHostApplicationMenus()
        {
            System.AddIn.Contract.IListContract<DalvoZa.Popup.Data.PluginMenuItem> ApplicationMenus = null;
            IList<PluginMenuItem> ma = _view.GetHostApplicationMenus();
            if (ma != null)
            {
                ApplicationMenus = CollectionAdapters.ToIListContract<PluginMenuItem>(ma);
            }
            return ApplicationMenus;
        }

        public void OnApplicationStart()
        {
            _view.OnApplicationStart();
        }
        public void OnApplicationClosing()
        {
            _view.OnApplicationClosing();
        }
        public void OnPluginMessage(SenderInfo sender, PluginMessage message)
        {
            _view.OnPluginMessage(sender, message);
        }

        /// <summary>
        /// FrameworkElementAdapters.ViewToContractAdapter turns the WPF control from the view into
        /// an INativeHandleContract that the host side can display across the boundary. A new
        /// contract is built on each call.
        /// </summary>
        public INativeHandleContract GetSettingsControl()
        {
            INativeHandleContract view = System.AddIn.Pipeline.FrameworkElementAdapters.ViewToContractAdapter(_view.GetSettingsControl());
            return view;
        }
        public void SaveSettings()
        {
            _view.SaveSettings();
        }
        public void CancelChanges()
        {
            _view.CancelChanges();
        }
        public void OnCloseSettingsWindow()
        {
            _view.OnCloseSettingsWindow();
        }
        public void OnChangePluginSettings(string settings)
        {
            _view.OnChangePluginSettings(settings);
        }
        public bool IsBusy()
        {
            return _view.IsBusy();
        }
        /// <summary>
        /// The tuple is passed through as the view returns it; this adapter gives no meaning to the
        /// two doubles.
        /// </summary>
        public Tuple<double, double> GetWindowPosition()
        {
            return _view.GetWindowPosition();
        }
    }
}
