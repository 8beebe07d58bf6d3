/*
 * Keeps one in-memory copy of the user's preferences, downloads it from the server and merges
 * later downloads into it section by section. It also exposes cloned views and settable display
 * options, and uploads snapshots in the background. Every read and write of the cached object goes
 * through one lock. Init or ForceDownload fills the cache through Download, which hands the result
 * to OnDownloadPreferences. OnDownloadDataCache compares reference keys from a data-cache refresh
 * against the cached ones and downloads only the sections that differ. Setters mark the display
 * section dirty through Flags, and ProcessSavePreferences or OnChangeUserFavourites upload a copy
 * and then reset those flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DalvoZa.DataCache;
using Cyvaro.FrameWork.LogManagement;


namespace DalvoZa.Popup.Application
{
    public class UserPreferenceManager
    {
       /// <summary>
       /// Cached preferences; null until the first download that returns an object, and set back to
       /// null by ForceDownload.
       /// </summary>
       private DalvoZa.DataCache.UserPreferences _preferences = null;
        /// <summary>
        /// Guards every access to _preferences, including the setters and the snapshot taken for
        /// upload.
        /// </summary>
        private Object _prefLock = new object();
        public UserPreferenceManager()
        {

        }
        
        /// <summary>
        /// Returns an empty string when nothing is loaded or no access policy is cached, so callers
        /// can test with IsNullOrEmpty instead of null.
        /// </summary>
        public string GetAPLRefKey()
        {
            string sAplRefKey = string.Empty;
            lock (_prefLock)
            {
                if(_preferences != null && _preferences.APL != null )
                {
                    sAplRefKey = _preferences.APL.APLKey;
                }
            }
            return sAplRefKey;
        }

        /// <summary>
        /// Returns an empty string when nothing is loaded or no user details are cached.
        /// </summary>
        public string GetUserDetailsRefKey()
        {
            string sUserDeptRefKey = string.Empty;
            lock (_prefLock)
            {
                if(_preferences != null && _preferences.UserDetails != null )
                {
                    sUserDeptRefKey = _preferences.UserDetails.UserDeptRefKey;
                }
            }
            return sUserDeptRefKey;
        }

        /// <summary>
        /// Decides which sections to download after a data-cache refresh by comparing the incoming
        /// APL and user-department keys with the cached ones. Only the flagged sections are
        /// downloaded and merged. An APL change also triggers the data-cache manager callbacks.
        /// </summary>
        public void OnDownloadDataCache(string APLRefKey, string UserDeptyKey,bool bIsUpdateAvalible,string DataCacheVer)
        {
            DalvoZa.DataCache.PreferencesStatusFlags prefFlags= new DalvoZa.DataCache.PreferencesStatusFlags();
            bool isAPLChanged = false;

            try
            {
                bool bDownloadPref = false;
                bool bDownloadForUserDetails = false;

               
                lock (_prefLock)
                {
                    // With nothing cached, every section is flagged so the download that follows
                    // fills the whole cache.
                    if (_preferences == null)
                    {
                        bDownloadPref = true;//To Download UserDetails and APL
                        prefFlags.SetFlags(true);
                    }
                    else
                    {
                        
                        #region -------------------------------------APL--------------
                        // GetAPLRefKey takes _prefLock again on the same thread, which works
                        // because Monitor locks are reentrant.
                        string sAplRefKey = GetAPLRefKey();
                        // Three APL cases: both keys empty means no change; a cached key with an
                        // empty incoming key clears the local APL without downloading; any other
                        // difference downloads. For example, cached "A" and incoming "B" sets
                        // AccessPoliciesFlag, and cached "" with incoming "B" reaches the same
                        // branch.
                        if (string.IsNullOrEmpty(sAplRefKey) && string.IsNullOrEmpty(APLRefKey))
                        {
                            isAPLChanged = false;
                        }
                        else if (!string.IsNullOrEmpty(sAplRefKey) && string.IsNullOrEmpty(APLRefKey))
                        {
                            _preferences.APL = null;
                            isAPLChanged = true;
                        }
                        else if (sAplRefKey != APLRefKey)
                        {
                            prefFlags.AccessPoliciesFlag = true;
                            bDownloadPref = true;
                            isAPLChanged = true;
                        }
                        #endregion-------------------------------APL--------------

                        string sUserDeptRefKey = string.Empty;
                        if (_preferences.UserDetails == null)
                        {
                            LogManager.Trace("OnDownloadDataCache", TraceCategoryType.General, ">>> no local user details");
                            bDownloadForUserDetails = true;

                        }
                        else
                        {
                            sUserDeptRefKey = _preferences.UserDetails.UserDeptRefKey;
                        }

                        // User details are downloaded when none are cached or when the department
                        // keys differ. Equal keys, or two empty keys, leave the section alone.
                        if (bDownloadForUserDetails)
                        {
                            bDownloadPref = true;
                            prefFlags.UserDetailsFlag = true;

                        }
                        else
                        {
                            if (string.IsNullOrEmpty(UserDeptyKey) && string.IsNullOrEmpty(sUserDeptRefKey))
                            {
                                prefFlags.UserDetailsFlag = false;
                                bDownloadForUserDetails = false;
                            }
                            else if (UserDeptyKey != sUserDeptRefKey)
                            {
                                bDownloadPref = true;
                                prefFlags.UserDetailsFlag = true;
                                bDownloadForUserDetails = true;
                                LogManager.Trace("OnDownloadDataCache", TraceCategoryType.General, "-- userdept key changed >>> downloading");
                            }
                        }

                    }

                }
                // Debug string built only for the trace below; the "usrdept_changed" value is the
                // download decision, not a plain key comparison.
                string debugstr = " APL_Changed=" + isAPLChanged.ToString() + " apl_dwflag" + prefFlags.AccessPoliciesFlag.ToString();
                debugstr += " usrdept_changed=" + bDownloadForUserDetails.ToString() + " usrdpt_dwflag=" + prefFlags.UserDetailsFlag.ToString();
                if (bDownloadPref)
                {
                    LogManager.Trace("UserprefOnDCdownload", TraceCategoryType.General, ">>>>> userpref on change dc=" + debugstr);
                    Download(prefFlags);
                }

                // This block runs outside the lock, after Download has merged the result.
                if (bDownloadForUserDetails)
                {
                    // If the downloaded user details carry no department key, the incoming key is
                    // written in locally. The next call then compares equal and does not download
                    // again.
                    if (bDownloadPref && !string.IsNullOrEmpty(UserDeptyKey)) 
                    {
                        bool bDoUpdate = false;
                        if (_preferences.UserDetails == null)
                        {
                            bDoUpdate = true;
                        }
                        else if (string.IsNullOrEmpty(_preferences.UserDetails.UserDeptRefKey))
                        {
                            bDoUpdate = true;
                        }
                        if (bDoUpdate)
                        {
                            LogManager.Trace("OnDownloadDataCache", TraceCategoryType.General, ">>>> userdetails is empty updating with local >>>>>");
                            if (_preferences.UserDetails == null)
                            {
                                _preferences.UserDetails = new DalvoZa.DataCache.UserDetails();
                            }
                            _preferences.UserDetails.UserDeptRefKey = UserDeptyKey;
                        }
                    }
                }
                // Runs whenever the APL was cleared or replaced. OnChangedAPL is called before
                // OnManualDownLoadFav.
                if (isAPLChanged)
                {
                    Program pr = ((Application.App)System.Windows.Application.Current).ProgramInstance;
                    if (pr != null)
                    {
                        pr.DataCacheManager.OnChangedAPL();


                        pr.DataCacheManager.OnManualDownLoadFav();
                    }                    
                }
               

            }
            catch (Exception ex)
            {
                LogManager.Trace("OnDownloadDataCache", ex);
            }
        }
        /// <summary>
        /// First download at startup: SetFlags(true) requests every section. The result is only
        /// traced, and exceptions are logged, not rethrown.
        /// </summary>
        public void Init()
        {
            try
            {
                Cyvaro.FrameWork.LogManagement.LogManager.Trace("UserPrefManager.Init", Cyvaro.FrameWork.LogManagement.TraceCategoryType.General, "Downloading pref first time");
                DalvoZa.DataCache.PreferencesStatusFlags flags = new DalvoZa.DataCache.PreferencesStatusFlags();
                flags.SetFlags(true);
                bool res = Download(flags);
                Cyvaro.FrameWork.LogManagement.LogManager.Trace("UserPrefManager.Init", Cyvaro.FrameWork.LogManagement.TraceCategoryType.General, "Download pref first time status=", res.ToString());

            }
            catch (Exception ex)
            {
                Cyvaro.FrameWork.LogManagement.LogManager.Trace("UserPreferenceManager.Init", ex);
            }
        }

        /// <summary>
        /// Clearing the cache first makes OnDownloadPreferences adopt the downloaded object whole
        /// instead of merging sections into the old one. The lock is released before Download, so
        /// readers see the getters' defaults in between.
        /// </summary>
        public void ForceDownload(DalvoZa.DataCache.PreferencesStatusFlags flags)
        {
            try
            {
                lock (_prefLock)
                {
                     Cyvaro.FrameWork.LogManagement.LogManager.Trace("premgr.ForceDownload", Cyvaro.FrameWork.LogManagement.TraceCategoryType.General, "--downloading preferences");
                    _preferences = null;
                }
                Download(flags);

            }
            catch (Exception ex)
            {
                Cyvaro.FrameWork.LogManagement.LogManager.Trace("prefmgr.ForceDownload", ex);
            }
        }

        /// <summary>
        /// Builds a downloader from the running Program's server type, address, ports, logged-on
        /// user and version, then merges the result. It returns true even when the downloader
        /// yields no object (that case is only logged), and false only when an exception is thrown.
        /// </summary>
        public bool Download(DalvoZa.DataCache.PreferencesStatusFlags flags)
        {
            try
            {
                App appInstance = (App)System.Windows.Application.Current;
                Program prog = appInstance.ProgramInstance;
                string Ver = prog.GetVersion();
                DalvoZa.DataCache.UserPrefDownloader userPrefDownloader = new DalvoZa.DataCache.UserPrefDownloader(
                    (DalvoZa.DataCache.EnumServerConnectionType)prog.GetServerType(), prog.GetServerAddress(), prog.GetServerPort(), prog.GetCurrentLoggedOnUser(), Ver, prog.GetClientPort());
                DalvoZa.DataCache.UserPreferences preferences = null;
                userPrefDownloader.Download(flags, out preferences);

                OnDownloadPreferences(flags, preferences);
                return true;
            }
            catch (Exception ex)
            {
                Cyvaro.FrameWork.LogManagement.LogManager.Trace("UserPreferenceManager.Download", ex);
            }
            return false;
        }

        /// <summary>
        /// With nothing cached, the downloaded object becomes the cache as is. Otherwise only the
        /// sections whose flags are set on the downloaded object's own Flags are cloned into the
        /// cache. In both paths the cached Flags are reset afterwards, so no section stays marked
        /// dirty after a download.
        /// </summary>
        public void OnDownloadPreferences(DalvoZa.DataCache.PreferencesStatusFlags flags
            , DalvoZa.DataCache.UserPreferences preferences)
        {
            try
            {
                if (preferences == null)
                {
                    Cyvaro.FrameWork.LogManagement.LogManager.Trace("UserPreferenceManager.OnDownloadPreferences", Cyvaro.FrameWork.LogManagement.TraceCategoryType.General, "prferences object is null");
                    return;
                }
                lock (_prefLock)
                {
                    if (_preferences == null)
                    {
                        _preferences = preferences;
                        Cyvaro.FrameWork.LogManagement.LogManager.Trace("UserPreferenceManager.OnDownloadPreferences", Cyvaro.FrameWork.LogManagement.TraceCategoryType.General, "current pref is null so copying the refobject");
                        if(preferences.UserDetails != null )
                        {
                            Cyvaro.FrameWork.LogManagement.LogManager.Trace("UserPreferenceManager.OnDownloadPreferences", Cyvaro.FrameWork.LogManagement.TraceCategoryType.General, "Archiving preferences");
                            // The user details are also handed to a new UserApplicationSettings
                            // instance; GetUserDetails reads from such an instance when no details
                            // are cached.
                            var appModel = new UserApplicationSettings();
                            appModel.UserDetails = _preferences.UserDetails;
                        }
                        _preferences.Flags.Reset();
                        return;
                    }
                    // Each flagged section is cloned, so later changes to the downloaded object do
                    // not reach the cache.
                    if (preferences.Flags.UserDetailsFlag)
                    {
                        _preferences.UserDetails = preferences.UserDetails.Clone();

                        var appModel = new UserApplicationSettings();
                        appModel.UserDetails = _preferences.UserDetails;

                    }

                    if (preferences.Flags.AccessPoliciesFlag)
                    {
                        _preferences.APL = preferences.APL.Clone();
                    }

                    if (preferences.Flags.FavoriteProjectsFlag)
                    {
                        _preferences.Favourites = preferences.Favourites.Clone();
                    }
                    if (preferences.Flags.PopupPreferencesFlag)
                    {
                        _preferences.DisplayPreferences = preferences.DisplayPreferences.Clone();
                    }

                    if (preferences.Flags.MfpAccessPreferencesFlag)
                    {
                        _preferences.MFPAccess = preferences.MFPAccess.Clone();
                    }

                    if (preferences.Flags.UserBalancesFlag)
                    {
                        _preferences.UserCreditBalances = preferences.UserCreditBalances.Clone();
                    }
                    _preferences.Flags.Reset();

                }

            }
            catch (Exception ex)
            {
                Cyvaro.FrameWork.LogManagement.LogManager.Trace("UserPreferenceManager.OnDownloadPreferences", ex);
            }

        }

        /// <summary>
        /// Returns a clone, so callers can't change the cached details. When nothing is cached, it
        /// falls back to the user details held by UserApplicationSettings, which is read outside
        /// the lock.
        /// </summary>
        public DalvoZa.DataCache.UserDetails GetUserDetails()
        {
            DalvoZa.DataCache.UserDetails u = null;
            lock (_prefLock)
            {
                if (_preferences != null)
                {
                    if (_preferences.UserDetails != null)
                    {
                        u = _preferences.UserDetails.Clone();
                    }
                }
            }
            if (u == null)
            {

                var appModel = new UserApplicationSettings();
                u = appModel.UserDetails;


            }
            return u;
        }

        /// <summary>
        /// Returns a clone of the cached favourites, or null when no preferences or favourites are
        /// loaded.
        /// </summary>
        public DalvoZa.DataCache.UserFavourites GetUserFavourites()
        {
            DalvoZa.DataCache.UserFavourites p = null;
            lock (_prefLock)
            {
                if (_preferences != null)
                {
                    if (_preferences.Favourites != null)
                    {
                        p = _preferences.Favourites.Clone();
                    }
                }
            }
            return p;
        }

        /// <summary>
        /// Returns a clone of the cached access policy, or null when none is loaded.
        /// </summary>
        public DalvoZa.DataCache.AccessPolicy GetAPL()
        {
            DalvoZa.DataCache.AccessPolicy policy = null;
            lock (_prefLock)
            {
                if (_preferences != null)
                {
                    if (_preferences.APL != null)
                    {
                        policy = _preferences.APL.Clone();
                    }
                }
            }
            return policy;
        }

        /// <summary>
        /// Returns a clone, so edits to the result are not uploaded. Use the setter properties
        /// below to change display options.
        /// </summary>
        public DalvoZa.DataCache.PopupDisplayPreferences GetPopupPreferences()
        {
            DalvoZa.DataCache.PopupDisplayPreferences pref = null;
            lock (_prefLock)
            {
                if (_preferences != null)
                {
                    if (_preferences.DisplayPreferences != null)
                    {
                        pref = _preferences.DisplayPreferences.Clone();
                    }
                }
            }
            return pref;
        }


        public void DownloadAsync()
        {

        }

        /// <summary>
        /// Defaults to true before preferences are loaded or when no display preferences exist.
        /// </summary>
        public bool ShowFavorites
        {
            get
            {

                bool bShowFavs = true;
                lock (_prefLock)
                {
                    if (_preferences != null && _preferences.DisplayPreferences != null)
                    {
                        bShowFavs = _preferences.DisplayPreferences.ShowOnlyFavourites;
                        
                    }
                    
                }
                return bShowFavs;
            }
            // Ignored until both the preferences and their display section exist. When applied, it
            // marks the display section dirty for the next upload.
            set
            {
               
                lock (_prefLock)
                {
                    if (_preferences != null && _preferences.DisplayPreferences != null)
                    {
                        _preferences.DisplayPreferences.ShowOnlyFavourites = value;
                        _preferences.Flags.PopupPreferencesFlag = true;
                    }

                }
            }

        }

        /// <summary>
        /// A stored true is reported as false when the user has no departments, so the list is
        /// never limited to an empty set.
        /// </summary>
        public bool LimitListBydept
        {
            get
            {

                bool limitByDept = false;
                lock (_prefLock)
                {
                    if (_preferences != null && _preferences.DisplayPreferences != null)
                    {
                        limitByDept = _preferences.DisplayPreferences.LimitListToDepartments;
                        if (limitByDept)
                        {
                            if (_preferences.UserDetails.Departments == null || _preferences.UserDetails.Departments.Count <= 0)
                            {
                                limitByDept = false;
                            }
                        }
                        
                    }

                }
                return limitByDept;
            }
            // Like ShowFavorites, ignored until preferences and display preferences exist.
            set
            {

                lock (_prefLock)
                {
                    if (_preferences != null && _preferences.DisplayPreferences != null)
                    {
                        _preferences.DisplayPreferences.LimitListToDepartments = value;
                        _preferences.Flags.PopupPreferencesFlag = true;
                    }

                }
            }

        }

        /// <summary>
        /// Returns -1 when no project display value is stored under the default project field ID.
        /// </summary>
        public int ProjectDisplay
        {
            get
            {
                int retval = -1;
                lock (_prefLock)
                {
                    if (_preferences != null)
                    {
                        if (_preferences.DisplayPreferences != null)
                        {
                            if (_preferences.DisplayPreferences.BillingItemsDisplayPreference != null)
                            {
                                if (_preferences.DisplayPreferences.BillingItemsDisplayPreference.ContainsKey(DalvoZa.DataCache.DataCache._DefaultProjectFieldID))
                                {
                                    retval = (int)_preferences.DisplayPreferences.BillingItemsDisplayPreference[DalvoZa.DataCache.DataCache._DefaultProjectFieldID];
                                }
                            }
                        }

                    }

                }
                return retval;
            }
            set
            {

                // The inner lock on the same object by the same thread doesn't block, because
                // Monitor locks are reentrant.
                lock (_prefLock)
                {
                    lock (_prefLock)
                    {
                       
                        {
                            if (_preferences != null)
                            {
                                if (_preferences.DisplayPreferences == null)
                                {
                                    // Missing display preferences and the billing-items dictionary
                                    // are created on demand, but nothing happens before
                                    // preferences are loaded.
                                    _preferences.DisplayPreferences = new DataCache.PopupDisplayPreferences();
                                }
                                if (_preferences.DisplayPreferences.BillingItemsDisplayPreference == null)
                                {
                                    _preferences.DisplayPreferences.BillingItemsDisplayPreference = new Dictionary<string, short>();
                                }
                                if (_preferences.DisplayPreferences.BillingItemsDisplayPreference.ContainsKey(DalvoZa.DataCache.DataCache._DefaultProjectFieldID))
                                {
                                    // The value is stored as a short; in an unchecked context
                                    // 70000 would be kept as 4464.
                                    _preferences.DisplayPreferences.BillingItemsDisplayPreference[DalvoZa.DataCache.DataCache._DefaultProjectFieldID] = (short)value;
                                }
                                else
                                {
                                    _preferences.DisplayPreferences.BillingItemsDisplayPreference.Add(DalvoZa.DataCache.DataCache._DefaultProjectFieldID, (short)value);
                                }


                                _preferences.Flags.PopupPreferencesFlag = true;

                            }

                        }


                    }
                }

            }

        }

        /// <summary>
        /// Returns -1 when no phase display value is stored under the default phase field ID.
        /// </summary>
        public int PhaseDisplay
        {
            get
            {
                int retval = -1;
                lock (_prefLock)
                {
                    if (_preferences != null)
                    {
                        if (_preferences.DisplayPreferences != null)
                        {
                            if (_preferences.DisplayPreferences.BillingItemsDisplayPreference != null)
                            {
                                
                                if (_preferences.DisplayPreferences.BillingItemsDisplayPreference.ContainsKey(DalvoZa.DataCache.DataCache._DefaultPhaseFieldID))
                                {
                                    retval = (int)_preferences.DisplayPreferences.BillingItemsDisplayPreference[DalvoZa.DataCache.DataCache._DefaultPhaseFieldID];
                                }
                            }
                        }

                    }

                }
                return retval;
            }
            // Same on-demand creation and short storage as ProjectDisplay, keyed by the default
            // phase field ID.
            set
            {

                lock (_prefLock)
                {
                    if (_preferences != null)
                    {
                        if (_preferences.DisplayPreferences == null)
                        {
                            _preferences.DisplayPreferences = new DataCache.PopupDisplayPreferences();
                        }
                        if (_preferences.DisplayPreferences.BillingItemsDisplayPreference == null)
                        {
                            _preferences.DisplayPreferences.BillingItemsDisplayPreference = new Dictionary<string, short>();
                        }
                        
                        if (_preferences.DisplayPreferences.BillingItemsDisplayPreference.ContainsKey(DalvoZa.DataCache.DataCache._DefaultPhaseFieldID))
                        {
                            _preferences.DisplayPreferences.BillingItemsDisplayPreference[DalvoZa.DataCache.DataCache._DefaultPhaseFieldID] = (short)value;
                        }
                        else
                        {
                            _preferences.DisplayPreferences.BillingItemsDisplayPreference.Add(DalvoZa.DataCache.DataCache._DefaultPhaseFieldID, (short)value);
                        }


                        _preferences.Flags.PopupPreferencesFlag = true;

                    }
                }

            }

        }

        /// <summary>
        /// Returns the department values in key-enumeration order. The result is null when no
        /// departments dictionary exists and an empty list when it is empty.
        /// </summary>
        public  IList<string> DepartmentsNames
        {
            get { 
                IList<string> lst = null;
                lock(_prefLock)
                {
                    
                    if (_preferences != null)
                    {
                        if (_preferences.UserDetails != null)
                        {
                            if (_preferences.UserDetails.Departments != null)
                            {
                                lst = new List<string>();
                                ICollection<string> col = _preferences.UserDetails.Departments.Keys;
                                foreach (string sKey in col)
                                {
                                    lst.Add(_preferences.UserDetails.Departments[sKey]);
                                }
                            }
                        }
                    }
                }
                return lst;
            }

        }

        /// <summary>
        /// Returns the cached dictionary itself, not a copy, so changes made by a caller alter the
        /// cached user details outside the lock.
        /// </summary>
        public Dictionary<string, string> Departments
        {
            get
            {
                lock (_prefLock)
                {

                    if (_preferences != null)
                    {
                        if (_preferences.UserDetails != null)
                        {
                            if (_preferences.UserDetails.Departments != null)
                            {
                                return _preferences.UserDetails.Departments;
                            }
                        }
                    }
                }
                return null;
            }

        }

        /// <summary>
        /// True only when a departments dictionary exists and holds at least one entry.
        /// </summary>
        public bool HasDepartment
        {
            get
            {
                
                lock (_prefLock)
                {

                    if (_preferences != null)
                    {
                        if (_preferences.UserDetails != null)
                        {
                            if ((_preferences.UserDetails.Departments != null) && (_preferences.UserDetails.Departments.Count > 0))
                            {
                                return true;
                                
                            }
                        }
                    }
                }
                return false;
            }

        }

        /// <summary>
        /// Applies a favourite change and uploads it at once. It returns false when the id is not
        /// among the cached favourites.
        /// </summary>
        public bool OnChangeUserFavourites(string id, string action)
        {

            lock (_prefLock)
            {
                DalvoZa.DataCache.UserFavouritesItem item = _preferences.Favourites.GetItem(id);
                if (item != null) 
                {
                    // "delete" only marks the item; "update" toggles its favourite state. Any
                    // other action string leaves the item as is but still flags and uploads it.
                    switch (action)
                    {
                        case "delete":
                            item.action = action;
                            break;
                        case "update":
                            {
                                bool bFav = item.IsFavouriteItem;
                                item.IsFavouriteItem = !bFav;
                                item.action = "update";
                                break;
                            }
                    }

                    _preferences.Flags.FavoriteProjectsFlag = true;
                    item.IsChanged = true;
                    // The upload takes a snapshot with a cloned Flags object, so the Reset on the
                    // next line does not clear the flag the upload sees.
                    ProcessUploadFavourites();
                    _preferences.Flags.Reset();
                    // The deleted item is removed locally only after the snapshot holding it has
                    // been taken for upload.
                    if (action == "delete")
                    {
                        _preferences.Favourites.Remove(id);
                    }
                    else
                    {
                        item.IsChanged = false;
                    }

                    return true;
                }              
            }

            return false;
        }

        /// <summary>
        /// Uploads a snapshot of the whole cache and then clears the dirty flags. It returns false
        /// only if an exception occurs here; failures inside the background upload are logged by
        /// UploadPreferences and not reported.
        /// </summary>
        public bool ProcessSavePreferences()
        {
            try
            {
                ProcessUploadFavourites();
                lock (_prefLock)
                {
                    _preferences.Flags.Reset();
                }
                
            }
            catch (Exception ex)
            {
                Cyvaro.FrameWork.LogManagement.LogManager.Trace("ProcessSavePreferences", ex);
                return false;
            }
            return true;

        }

        /// <summary>
        /// Takes the snapshot under the lock so later edits or flag resets can't change what is
        /// uploaded. Flags are cloned separately and assigned to the copy. The upload task is
        /// started and not awaited.
        /// </summary>
        private void ProcessUploadFavourites()
        {
            try
            {
                lock (_prefLock)
                {
                    DalvoZa.DataCache.UserPreferences prefcopy = _preferences.Clone();
                    prefcopy.Flags = _preferences.Flags.Clone();
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        UploadPreferences(prefcopy);
                    });

                }

            }
            catch (Exception ex)
            {
                LogManager.Trace("ProcessUploadFavourites", ex);
            }
        }

        /// <summary>
        /// Runs on a worker thread with the snapshot. The uploader uses the logged-on user name
        /// from MPUtility, while Download uses the Program's current user.
        /// </summary>
        private void UploadPreferences(DalvoZa.DataCache.UserPreferences prefs)
        {
            try
            {
                Application.App appInstance = (App)System.Windows.Application.Current;
                Program prog = appInstance.ProgramInstance;
                DalvoZa.DataCache.UserPrefUploader usrUploader = new DalvoZa.DataCache.UserPrefUploader(
                    (DalvoZa.DataCache.EnumServerConnectionType)prog.GetServerType(), prog.GetServerAddress(), prog.GetServerPort(), Cyvaro.FrameWork.MPUtility.GetCurrentLoggedOnUserName(), prog.GetVersion(), prog.GetClientPort());
                usrUploader.Upload(ref prefs);
            }
            
            catch (Exception ex)
            {
                Cyvaro.FrameWork.LogManagement.LogManager.Trace("UploadPreferences", ex);
            }

        }

        /// <summary>
        /// Defaults to BottomLeft when nothing is loaded or no display preferences exist.
        /// </summary>
        public DataCache.EnumPopupPosition PopupPosition
        {
            get 
            {
                lock (_prefLock)
                {
                    if (_preferences != null)
                    {
                        if (_preferences.DisplayPreferences != null)
                        {
                            return _preferences.DisplayPreferences.Position;
                        }
                    }
                }
                return DataCache.EnumPopupPosition.BottomLeft;
            }
            // Creates display preferences if missing, but is ignored before preferences are
            // loaded.
            set
            {
                lock (_prefLock)
                {
                    if (_preferences != null)
                    {
                        if (_preferences.DisplayPreferences == null)
                        {
                            _preferences.DisplayPreferences = new DataCache.PopupDisplayPreferences();
                        }
                        _preferences.DisplayPreferences.Position = value;
                        _preferences.Flags.PopupPreferencesFlag = true;

                    }

                }

            }

        }

        /// <summary>
        /// Defaults to false until display preferences are loaded.
        /// </summary>
        public bool AutoSelectLastSelectedInfo
        {
            get
            {
                lock (_prefLock)
                {
                    if (_preferences != null)
                    {
                        if (_preferences.DisplayPreferences != null)
                        {
                            return _preferences.DisplayPreferences.AutoSelectLastBillingInfo;
                        }
                    }
                }
                return false;
            }
            set
            {
                lock (_prefLock)
                {
                    if (_preferences != null)
                    {
                        if (_preferences.DisplayPreferences == null)
                        {
                            _preferences.DisplayPreferences = new DataCache.PopupDisplayPreferences();
                        }
                        _preferences.DisplayPreferences.AutoSelectLastBillingInfo = value;
                        _preferences.Flags.PopupPreferencesFlag = true;

                    }

                }

            }

        }

        public bool DontShowBalloenTips
        {
            get
            {
                lock (_prefLock)
                {
                    if (_preferences != null)
                    {
                        if (_preferences.DisplayPreferences != null)
                        {
                            return _preferences.DisplayPreferences.DonotShowBallonTips;
                        }
                    }
                }
                return false;
            }
            // Unlike the other setters, this one creates an empty preferences object when none is
            // loaded, so the value is kept. Afterwards OnDownloadPreferences sees a non-null cache
            // and merges only the flagged sections instead of adopting the whole download.
            set
            {
                lock (_prefLock)
                {
                    if (_preferences == null)
                    {
                        _preferences = new UserPreferences(); //Do Not Show Pach where the flag value is not savving.
                    }

                    if (_preferences != null)
                    {
                        if (_preferences.DisplayPreferences == null)
                        {
                            _preferences.DisplayPreferences = new DataCache.PopupDisplayPreferences();
                        }
                        _preferences.DisplayPreferences.DonotShowBallonTips = value;
                        _preferences.Flags.PopupPreferencesFlag = true;
                    }

                }

            }

        }

        /// <summary>
        /// False until user details are loaded.
        /// </summary>
        public bool HasWebManagerPermission
        {
            get
            {
                bool bIsMFPUser = false;
                lock (_prefLock)
                {
                   
                    if (_preferences != null)
                    {
                        if (_preferences.UserDetails != null)
                        {
                            bIsMFPUser = _preferences.UserDetails.HasWebManagerAccess;
                        }
                    }
                }

                return bIsMFPUser;
            }
        }

        /// <summary>
        /// Returns the user details' DatabaseID, or an empty string when nothing is loaded.
        /// </summary>
        public string UserID
        {
            get
            {
                lock (_prefLock)
                {
                    if (_preferences != null)
                    {
                        if (_preferences.UserDetails != null)
                        {
                            return _preferences.UserDetails.DatabaseID;
                        }
                    }
                }
                
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns an empty string when no user details are cached.
        /// </summary>
        public string UserName
        {
            get
            {
                lock (_prefLock)
                {
                    if (_preferences != null)
                    {
                        if (_preferences.UserDetails != null)
                        {
                            return _preferences.UserDetails.UserName;
                        }
                    }
                }

                return string.Empty;
            }
        }

    }
}
