/*
 * Defines the abstract contract each plugin implements, so the host can identify it, initialize
 * it, collect its menus, signal application start and closing, deliver messages and show its
 * settings UI. Initalize is where the plugin receives the HostRuntimePluginView, its only route to
 * the host services declared here.
 */
using System.AddIn.Pipeline;
using System.Collections.Generic;
using System.Windows;
using DalvoZa.Business.Entity.DC;
using DalvoZa.Business.Entity.TR;
using DalvoZa.Popup.Data;
using System;

namespace DalvoZa.Popup.Host.PluginViews
{
    [AddInBase]
    public abstract class PluginView
    {
        //Metadata
        public abstract string GetName();
        public abstract string GetNameForDisplay();
        public abstract string GetUniqueID();
        public abstract Version GetVersion();
        public abstract string GetCheckSum();

        //config
        public abstract string GetTooltipMessage();
        /// <summary>
        /// Settings arrive here as a string, and OnChangePluginSettings later delivers changes in
        /// the same string form.
        /// </summary>
        public abstract void Initalize(HostRuntimePluginView runtime, string PluginSettings);


        public abstract IList<PluginMenuItem> GetShellMenus();
        public abstract IList<PluginMenuItem> GetApplicationMenus();
        public abstract IList<PluginMenuItem> GetHostApplicationMenus();
        public abstract void OnApplicationStart();
        public abstract void OnApplicationClosing();
        public abstract void OnPluginMessage(SenderInfo sender, DalvoZa.Business.Entity.DC.PluginMessage message);
        //settings
        public abstract FrameworkElement GetSettingsControl();
        public abstract void SaveSettings();
        public abstract void CancelChanges();
        public abstract void OnCloseSettingsWindow();
        public abstract void OnChangePluginSettings(string settings);
        public abstract bool IsBusy();
        /// <summary>
        /// The type does not fix which of the two doubles is which coordinate.
        /// </summary>
        public abstract Tuple<double,double> GetWindowPosition();
    }
}
