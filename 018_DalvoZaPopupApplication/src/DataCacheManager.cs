/*
 * Keeps the current data cache for the primary server and answers popup settings queries from it.
 * Init starts a DataCacheMonitorThread, which feeds downloaded caches into OnNewDataCache. That
 * method disposes the previous cache, stores a clone under _dcLock, and then asks the main frame
 * to rebuild the popup. Readers take the same lock and either return a fresh clone, with the
 * user's access policy applied, or a single setting value. When no cache or settings have arrived
 * yet, each reader falls back to a fixed default. AnyPluginInfoChanged and
 * SendFilesToDalsaRixChanged compare an incoming cache against the stored one before it replaces
 * it. The manual download methods do nothing until Init has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalvoZa.DataCache;
using DalvoZa.Common.PopupApplication;
using Cyvaro.FrameWork;
using Cyvaro.FrameWork.LogManagement;
using DalvoZa.Net;
using DalvoZa.PluginManagement;

namespace DalvoZa.Popup.Application
{
    public class DataCacheManager
    {
        private System.WeakReference _wrkref2dc = null;
        /// <summary>
        /// Created by Init and cleared by Uninit. Methods that forward to it check for null, so
        /// calling them outside that window does nothing.
        /// </summary>
        private DataCacheMonitorThread _dcMonTherad = null;
        /// <summary>
        /// Owned by this class and guarded by _dcLock. It is disposed when replaced and handed out
        /// only as clones, so callers never hold the stored instance.
        /// </summary>
        private DataCache.DataCache _dcPrinmaryServer = null;
        /// <summary>
        /// Every read or replacement of _dcPrinmaryServer takes this lock, so a reader never sees a
        /// cache that is half swapped or already disposed.
        /// </summary>
        private Object _dcLock = new Object();

        /// <summary>
        /// Constructor
        /// </summary>
        public DataCacheManager()
        {
        }

        /// <summary>
        /// Init
        /// </summary>
        public void Init()
        {
            // Requires the current WPF application to be App; the cast is not guarded here.
            App appinstance = ((App)System.Windows.Application.Current);
            Popup.Application.Program programInstance = appinstance.ProgramInstance;
            _dcMonTherad = new DataCacheMonitorThread();
            // The same Program instance is passed for both arguments.
            _dcMonTherad.Start(programInstance, programInstance);
        }

        /// <summary>
        /// Stops only the monitor. The stored cache stays, so the getters keep answering from the
        /// last cache received.
        /// </summary>
        public void Uninit()
        {
            if (_dcMonTherad != null)
            {
                _dcMonTherad.Stop();
            }
            _dcMonTherad = null;
        }

        /// <summary>
        /// On Changed APL
        /// </summary>
        public void OnChangedAPL()
        {
            try
            {
                //For APL settings this will be only to refresh the data cache with new filtered data
                //As refresh of data cache will refresh the popup.
                NotifyOnChangeDataCache();
            }
            catch (Exception ex)
            {
                LogManager.Trace("dcm.OnChangedAPL", ex);
            }
        }

        /// <summary>
        /// Does nothing until the main frame exists. Exceptions from the frame's rebuild are logged
        /// and not rethrown to the caller.
        /// </summary>
        private void NotifyOnChangeDataCache()
        {
            try
            {
                if (UIController.Instance._mainFrame != null)
                {
                    UIController.Instance._mainFrame.OnBuildNewCacheForPrimaryServer();
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("datacachemanager.NotifyOnChangeDataCache", ex);
            }
        }

        /// <summary>
        /// Same pattern as NotifyOnChangeDataCache, but it triggers the frame's preferences
        /// download instead of a cache rebuild.
        /// </summary>
        private void NotifyOnDownloadPreferencesManual()
        {
            try
            {
                if (UIController.Instance._mainFrame != null)
                {
                    UIController.Instance._mainFrame.OnDownloadPreferencesManual();
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("datacachemanager.NotifyOnChangeDataCache", ex);
            }
        }
        /// <summary>
        /// On New Data Cache
        /// </summary>
        /// <param name="dcNew"></param>
        public void OnNewDataCache(ref DataCache.DataCache dcNew)
        {
            // A null cache is ignored and sends no notification. The caller's object is cloned
            // rather than kept, so the caller still owns dcNew.
            try
            {
                if (dcNew != null)
                {
                    //Do not apply acess here...We need to maintin that as is
                    lock (_dcLock)
                    {
                        if (_dcPrinmaryServer != null)
                        {
                            // The old cache is disposed while the lock is held, so no reader can
                            // be cloning it at the same moment.
                            _dcPrinmaryServer.DisposeEx();
                            _dcPrinmaryServer = null;
                            ProcessMemoryManager.Instance.AddGCReleaseRef();//Cumulative to save memory
                        }
                        // Stores a clone so later changes to dcNew by the caller cannot reach the
                        // stored cache.
                        _dcPrinmaryServer = dcNew.Clone();
                        if (_wrkref2dc == null)
                        {
                            _wrkref2dc = new System.WeakReference(_dcPrinmaryServer);
                        }
                        else
                        {
                            _wrkref2dc.Target = _dcPrinmaryServer;
                        }
                    }
                    // Runs after the lock is released, so the frame's rebuild can call the getters
                    // here without waiting on this method.
                    NotifyOnChangeDataCache();
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("DataCacheManager.OnNewDataCache", ex);
            }
        }
        /// <summary>
        /// On download preferences only
        /// </summary>
        public void OnManualDownLoadFav()
        {
            try
            {
                //Notify on manual downloadfav
                NotifyOnDownloadPreferencesManual();
            }
            catch (Exception ex)
            {
                LogManager.Trace("DataCacheManager.OnManualDownLoadFav", ex);
            }
        }

        //Return the data cache for the primary server.
        public DataCache.DataCache GetDataCacheForPrimiaryServer()
        {
            // Returns null when no cache is stored. The clone belongs to the caller, who may
            // change it freely.
            DataCache.DataCache retDc = null;
            lock (_dcLock)
            {
                if (_dcPrinmaryServer != null)
                {
                    retDc = _dcPrinmaryServer.Clone();
                    Popup.Application.Program appinstance = ((App)System.Windows.Application.Current).ProgramInstance;
                    if (appinstance != null)
                    {
                        //Apply APL here
                        AccessPolicy apl = appinstance.UserPrefManager.GetAPL();
                        // The policy is applied only when it has entries; with no entries the
                        // clone comes back unfiltered.
                        if ((apl != null) && (apl.AplList != null) && (apl.AplList.Count > 0))
                        {
                            DataCacheParser.ApplyAPL(retDc, apl);
                        }
                    }
                }
            }
            return retDc;
        }

        public int GetCacheRefershInterval()
        {
            // 300 seconds is returned until a cache with settings is stored.
            int refreshTime = 300;
            lock (_dcLock)
            {
                if ((_dcPrinmaryServer != null) && (_dcPrinmaryServer.Settings != null))
                {
                    refreshTime = _dcPrinmaryServer.Settings.CacheRefreshTimeInSeconds;
                }
            }
            return refreshTime;
        }

        /// <summary>
        /// /To update the Display Balloon tips flag.
        /// This method returns _dcPrinmaryServer.Settings.DisableBallonTips flag to the home frame.
        /// </summary>
        /// <returns></returns>
        public bool IsBalloenTipsDisabled()
        {
            // Defaults to true, so balloon tips count as disabled until settings arrive.
            bool _DisableBallonTips = true;
            lock (_dcLock)
            {
                if ((_dcPrinmaryServer != null) && (_dcPrinmaryServer.Settings != null))
                {
                    _DisableBallonTips = _dcPrinmaryServer.Settings.DisableBallonTips;
                }
            }
            return _DisableBallonTips;
        }

        public string GetDataCacheVersion()
        {
            // Empty string until a cache is stored.
            string version = String.Empty;
            lock (_dcLock)
            {
                if ((_dcPrinmaryServer != null))
                {
                    version = _dcPrinmaryServer.DataCacheVersion;
                }
            }
            return version;
        }

        /// <summary>
        /// Forwards to the monitor thread; before Init or after Uninit this does nothing.
        /// </summary>
        public void RefershDataCacheManual()
        {
            if (_dcMonTherad != null)
            {
                _dcMonTherad.DownloadDataCacheManual();
            }
        }

        /// <summary>
        /// Refreshes the preferences manual
        /// </summary>
        public void DownloadPreferencesManual()
        {
            if (_dcMonTherad != null)
            {
                _dcMonTherad.DownloadPreferencesManual();
            }
        }

        /// <summary>
        /// Gets the dat cache for primary server.
        /// </summary>
        /// <returns></returns>
        public DataCache.DataCache GetDatCacheForPrimaryServer()
        {
            // Unlike GetDataCacheForPrimiaryServer, this hands the result to ApplyAPL whenever the
            // Program instance exists. That includes the case where no cache is stored and retDc
            // is null, and cases where the policy is null or has no entries.
            DataCache.DataCache retDc = null;
            lock (_dcLock)
            {
                if (_dcPrinmaryServer != null)
                {
                    retDc = _dcPrinmaryServer.Clone();
                }

                Popup.Application.Program appinstance = ((App)System.Windows.Application.Current).ProgramInstance;
                if (appinstance != null)
                {
                    //Apply APL here
                    AccessPolicy apl = appinstance.UserPrefManager.GetAPL();
                    DataCacheParser.ApplyAPL(retDc,apl);
                }
            }
            return retDc;
        }

        /// <summary>
        ///  Downloads the data cache for a remote server
        /// </summary>
        public DataCache.DataCache GetDataCacheForRemoteServer(int ServerType, String strServer, int Port)
        {
            // Builds a new downloader for each request and never touches _dcPrinmaryServer or the
            // lock. The download status is only logged, so the caller sees just the cache, which
            // may be null.
            try
            {
                LogManager.Trace("GetDataCacheForRemoteServer", TraceCategoryType.ActionStep, "-- new request received");
                Program appinstance = ((App)System.Windows.Application.Current).ProgramInstance;
                DataCache.DataCache dcRemote = null;
                DataCacheDownloader dcd = new DataCacheDownloader(appinstance, null);
                DataCacheDownloadStatus retStatus = dcd.DownloadForRemoteServer(ServerType, strServer, Port, out dcRemote, appinstance);
                LogManager.Trace("dc for remote server", TraceCategoryType.ActionStep, "s=" + strServer + "status=" + retStatus);
                return dcRemote;
            }
            catch (Exception ex)
            {
                LogManager.Trace("DataCacheManager.GetDataCacheForRemoteServer", ex);
            }
            // Reached only after an exception, because the success path returns inside the try
            // block.
            LogManager.Trace("GetDataCacheForRemoteServer", TraceCategoryType.ActionStep, "-- new request end");
            return null;
        }

        /// <summary>
        /// max timeout after doc is printed to be wait before generating activity (in seconds)
        /// </summary>
        public int BatchPrintMaxTimeout
        {
            get
            {
                // 0 seconds until settings are available, or if reading them throws.
                int maxTimeout = 0;
                try
                {
                    lock (_dcLock)
                    {
                        if ((_dcPrinmaryServer != null) && (_dcPrinmaryServer.Settings != null))
                        {
                            maxTimeout = _dcPrinmaryServer.Settings.MaxBatchPrintTimeOutinSeconds;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.Trace("DCM.GetBatchPrintMaxTimeout", ex);
                }
                return maxTimeout;
            }
        }

        /// <summary>
        /// Plugins are enabled or not
        /// </summary>
        public bool PluginEnabled
        {
            get
            {
                // True only when the stored cache lists at least one external plugin.
                bool pluginEnabled = false;
                lock (_dcLock)
                {
                    if ((_dcPrinmaryServer != null) && (_dcPrinmaryServer.ExternalPlugins != null) && (_dcPrinmaryServer.ExternalPlugins.Count > 0))
                    {
                        pluginEnabled = true;
                    }
                }
                return pluginEnabled;
            }
        }
        
        public bool IsBPHelperEnabled()
        {
            bool BPHelperEnabled = false;
            try
            {
                lock (_dcLock)
                {
                    // Enabled means at least one helper entry is present in the stored cache.
                    if ((_dcPrinmaryServer != null) && (_dcPrinmaryServer.BPHelperList != null ) && (_dcPrinmaryServer.BPHelperList.Count > 0))
                    {
                        BPHelperEnabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("IsBPHelperEnabled", ex);
            }
            return BPHelperEnabled;
        }

        /// <summary>
        /// Gets BP Helper version
        /// </summary>
        /// <returns></returns>
        public String GetBPHelperVersion()
        {
            String version = String.Empty;
            try
            {
                lock (_dcLock)
                {
                    if ((_dcPrinmaryServer != null) && (_dcPrinmaryServer.BPHelperList != null) && (_dcPrinmaryServer.BPHelperList.Count > 0))
                    {
                        // Only the first list entry's version is reported, whatever the list's
                        // length.
                        version = _dcPrinmaryServer.BPHelperList[0].Version;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("datacachemanager.GetBPHelperVersion", ex);
            }
            return version;
        }

        /// <summary>
        /// To notify whether settings for enabling list editing is locked or not.
        /// </summary>
        public bool IsServerSettingsLocaked
        {
            get
            {
                // Like the next two properties, it reports false until settings are available.
                lock (_dcLock)
                {
                    if ((_dcPrinmaryServer != null) && (_dcPrinmaryServer.Settings!=null))
                    {
                        return _dcPrinmaryServer.Settings.LockServerSettings;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// To notify whether disalbe popup position of lastpopup or not.
        /// </summary>
        public bool IsPopupPositionDisabled
        {
            get
            {
                lock (_dcLock)
                {
                    if ((_dcPrinmaryServer != null) && (_dcPrinmaryServer.Settings != null))
                    {
                        return _dcPrinmaryServer.Settings.DisablePopupPosition;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// To Update Autoselect last time used value
        /// </summary>
        public bool IsAutoSelectLastDisabled
        {
            get
            {
                lock (_dcLock)
                {
                    if ((_dcPrinmaryServer != null) && (_dcPrinmaryServer.Settings != null))
                    {
                        return _dcPrinmaryServer.Settings.DisableAutoSelectLastItem;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Project dislplay name
        /// </summary>
        public string ProjectsDisplayName
        {
            get 
            {
                // The default label is used until the cache holds the project field. The stored
                // entry is cast to PopupBillingField, and that cast is not caught here.
                string displName = "Project List";
                PopupBillingField field = null;
                lock (_dcLock)
                {
                    if ((_dcPrinmaryServer != null) && (_dcPrinmaryServer.BillingFields != null) && (_dcPrinmaryServer.BillingFields.ContainsKey(DataCache.DataCache._DefaultProjectFieldID)))
                    {
                        field = (PopupBillingField)_dcPrinmaryServer.BillingFields[DataCache.DataCache._DefaultProjectFieldID];
                    }
                }

                if (field != null)
                {
                   // Read after the lock is released; the field object was taken from the stored
                   // cache while the lock was held.
                   displName  = field.PluralName;
                }
                return displName;

            } 
        }


        /// <summary>
        /// Phases dislplay name
        /// </summary>
        public string PhaseDisplayName
        {
            get
            {
                // Same lookup as ProjectsDisplayName but for the phase field, with its own default
                // label.
                string displName = "Phase List";
                PopupBillingField field = null;
                lock (_dcLock)
                {
                    if ((_dcPrinmaryServer != null) && (_dcPrinmaryServer.BillingFields != null) && (_dcPrinmaryServer.BillingFields.ContainsKey(DataCache.DataCache._DefaultPhaseFieldID)))
                    {
                        field = (PopupBillingField)_dcPrinmaryServer.BillingFields[DataCache.DataCache._DefaultPhaseFieldID];
                    }
                }

                if (field != null)
                {
                    displName = field.PluralName;
                }
                return displName;

            }
        }

        /// <summary>
        /// Any changes in plugin info (name,settings,version)
        /// </summary>
        /// <param name="dcNew"></param>
        /// <returns></returns>
        public bool AnyPluginInfoChanged(ref DataCache.DataCache dcNew)
        {
            // Reports a change when no cache is stored yet, or when the plugin list appears on one
            // side only or differs in count. Each old plugin is then looked up in the new list by
            // Id, and a missing Id or a different Name, Settings or Version also counts as a
            // change. For example, old [A v1, B v1] against new [A v1, B v2] has the same count, A
            // matches, and B's Version differs, so the result is true.
            lock (_dcLock)
            {
                //No data cache or not loaded
                if (_dcPrinmaryServer == null) return true;
                try
                {
                    // A null dcNew skips every check and reaches the final false, so it is
                    // reported as unchanged.
                    if ((_dcPrinmaryServer != null) && (dcNew!=null))
                    {
                        if ((_dcPrinmaryServer.ExternalPlugins == null) && (dcNew.ExternalPlugins != null))
                        {
                            return true;
                        }
                        else if ((_dcPrinmaryServer.ExternalPlugins != null) && (dcNew.ExternalPlugins == null))
                        {
                            return true;
                        }
                        else if ((_dcPrinmaryServer.ExternalPlugins != null) && (dcNew.ExternalPlugins != null))
                        {
                            if (_dcPrinmaryServer.ExternalPlugins.Count != dcNew.ExternalPlugins.Count)
                            {
                                return true;
                            }
                            else //Same cout
                            {
                                for (int i = 0; i < _dcPrinmaryServer.ExternalPlugins.Count; i++)
                                {
                                    BPPlugin _plgoldtemp = _dcPrinmaryServer.ExternalPlugins[i];
                                    BPPlugin _plgnewtemp = null;
                                    // Null entries in the old list are skipped, so they can never
                                    // cause a change to be reported.
                                    if (_plgoldtemp != null)
                                    {
                                        for (int j = 0; j < dcNew.ExternalPlugins.Count; j++)
                                        {
                                            BPPlugin _plgnewtemp1 = dcNew.ExternalPlugins[j];
                                            if ((_plgnewtemp1 != null) && (_plgnewtemp1.Id == _plgoldtemp.Id))
                                            {
                                                _plgnewtemp = _plgnewtemp1;
                                                break;
                                            }

                                        }
                                        if (_plgnewtemp != null)
                                        {
                                            if ((_plgnewtemp.Name != _plgoldtemp.Name) || (_plgnewtemp.Settings != _plgoldtemp.Settings) || (_plgnewtemp.Version != _plgoldtemp.Version))
                                            {
                                                return true;
                                            }
                                        }
                                        else
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception during the comparison is logged, and the method then reports no
                    // change.
                    LogManager.Trace("DCM.IsPluginInfoChanged", ex);
                }
            }
            return false;
        }

        public bool SendFilesToDalsaRixChanged(ref DataCache.DataCache dcNew)
        {
            // Any missing cache or settings on either side counts as changed, so the caller treats
            // the first cache as a change.
            lock (_dcLock)
            {
                if (_dcPrinmaryServer == null)
                    return true;
                if (_dcPrinmaryServer.Settings == null)
                    return true;
                if (dcNew == null)
                    return true;
                if (dcNew.Settings == null)
                    return true;

                try
                {
                    //Values are same?
                    if ((dcNew.Settings.EnableSendFilesToARC == _dcPrinmaryServer.Settings.EnableSendFilesToARC) && (dcNew.Settings.EnableShareFilesUsingPopup == _dcPrinmaryServer.Settings.EnableShareFilesUsingPopup))
                        return false;
                }
                catch (Exception ex)
                {
                    LogManager.Trace("SendFilesToDalsaRixChanged", ex);
                }

                return true;
            }
        }

        /// <summary>
        /// This property and the three that follow return the matching setting from the stored
        /// cache, or null when no cache or settings are stored.
        /// </summary>
        public String Iship_ServiceURL
        {
            get
            {
                try
                {
                    lock (_dcLock)
                    {
                        if ((_dcPrinmaryServer != null) && (_dcPrinmaryServer.Settings!=null))
                        {
                            return _dcPrinmaryServer.Settings.Dalsarix_ServiceURL;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.Trace("Iship_ServiceURL", ex);
                }
                return null;
            }

        }
        public String Iship_AccountId
        {
            get
            {
                try
                {
                    lock (_dcLock)
                    {
                        if ((_dcPrinmaryServer != null) && (_dcPrinmaryServer.Settings != null))
                        {
                            return _dcPrinmaryServer.Settings.DalsaRix_AccountID;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.Trace("DalsaRix_AccountID", ex);
                }
                return null;
            }

        }

        public String Iship_User
        {
            get
            {
                try
                {
                    lock (_dcLock)
                    {
                        if ((_dcPrinmaryServer != null) && (_dcPrinmaryServer.Settings != null))
                        {
                            return _dcPrinmaryServer.Settings.Dalsarix_User;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.Trace("DalsaRix_AccountID", ex);
                }
                return null;
            }

        }

        public String Iship_PartnetID
        {
            get
            {
                try
                {
                    lock (_dcLock)
                    {
                        if ((_dcPrinmaryServer != null) && (_dcPrinmaryServer.Settings != null))
                        {
                            return _dcPrinmaryServer.Settings.Dalsarix_PartnerID;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.Trace("Dalsarix_PartnerID", ex);
                }
                return null;
            }

        }
        public  bool IsWebManagerEnabled
        {
            get
            {
                // False until settings are available, or if reading them throws.
                bool _IsWebManagerEnabled = false;
                try
                {
                    lock (_dcLock)
                    {
                        if ((_dcPrinmaryServer != null) && (_dcPrinmaryServer.Settings != null))
                        {
                            _IsWebManagerEnabled = _dcPrinmaryServer.Settings.EnableWebManagerLink;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.Trace("IsWebManagerEnabled", ex);
                }
                return _IsWebManagerEnabled;
            }
        }

    }
}
