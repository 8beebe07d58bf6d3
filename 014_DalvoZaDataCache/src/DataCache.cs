using System;
using System.Collections;
using System.Collections.Generic;
using DalvoZa.PluginManagement;
namespace DalvoZa.DataCache
{
    /// <summary>
    /// This class represents the Data Cache for the application this is used to store the Global Data.
    /// </summary>
    public class DataCache : IDeepCloneable<DataCache>
    {
        /// <summary>
        /// Releases the cache and leaves every collection null, so this instance cannot be used or
        /// cloned again afterwards. Billing values and devices are released in depth first;
        /// BillingFields is only cleared.
        /// </summary>
        public void DisposeEx()
        {
            if (this._enumarator != null)
                this._enumarator = null;
            if (this.BillingFields != null)
                this.BillingFields.Clear();
            this.BillingFields = null;
            if (BillingFieldValues != null)
            {

                ICollection keys = BillingFieldValues.Keys;
                foreach (string key in keys)
                {
                    // Each outer entry must be a Hashtable of PopupBillingFieldValue, or the cast
                    // throws.
                    Hashtable ht = (Hashtable)BillingFieldValues[key];
                    if (ht != null)
                    {
                        ICollection val_keys = ht.Keys;
                        foreach (string val_key in val_keys)
                        {
                            PopupBillingFieldValue obj = (PopupBillingFieldValue)ht[val_key];
                            if (obj != null)
                            {
                                obj.DisposeEx();
                            }
                        }
                        ht.Clear();
                    }
                }
                BillingFieldValues.Clear();
            }
            BillingFieldValues = null;

            if (this.BillingCodes != null)
                this.BillingCodes.Clear();
            this.BillingCodes = null;
            if (this.DeviceList != null)
            {
                ICollection keys = this.DeviceList.Keys;
                foreach (string key in keys)
                {
                    Device dv = (Device)this.DeviceList[key];
                    if (dv != null)
                        dv.DisposeEx();
                }
                this.DeviceList.Clear();
            }
            this.DeviceList = null;
            if (this.MediaList != null)
                this.MediaList.Clear();
            this.MediaList = null;
            if (this.GloablComments != null)
                this.GloablComments.Clear();
            this.GloablComments = null;
            this.DispacthOptions = null;
            this.Settings = null;

            if (this.BPHelperList != null)
                this.BPHelperList.Clear();
            this.BPHelperList = null;

            if (this.ExternalPlugins != null)
                this.ExternalPlugins.Clear();
            this.ExternalPlugins = null;
        }
        /// <summary>
        /// This property represnets the server name.
        /// </summary>
        public string ServerName { get; set; }
        /// <summary>
        /// This property represents server port
        /// </summary>
        public int ServerPort { get; set; }
        /// <summary>
        /// This property represents the server IP or FQDN.
        /// </summary>
        public string ServerIPAddres { get; set; }
        /// <summary>
        /// This property represents the Server FQDN.
        /// </summary>
        public string ServerFQDN { get; set; }
        /// <summary>
        /// This property represents the Server version.
        /// </summary>
        public string ServerVersion { get; set; }
        /// <summary>
        /// This property represents the DataCache Version.
        /// </summary>
        public string DataCacheVersion { get; set; }

        #region IDeepCloneable<DataCache> Members
        /// <summary>
        /// This method clones the DataCache object.
        /// </summary>
        /// <returns>Returns the cloned data cache object.</returns>
        public DataCache Clone()
        {
            // The new instance already starts with empty BillingFields, BillingFieldValues,
            // BillingCodes, MediaList and BPHelperList, and with its own enumerator. The copy
            // therefore never shares the source's enumerator.
            DataCache obj = new DataCache();
            obj.ServerName = this.ServerName;
            obj.ServerPort = this.ServerPort;
            obj.ServerIPAddres = this.ServerIPAddres;
            obj.ServerFQDN = this.ServerFQDN;
            obj.ServerVersion = this.ServerVersion;
            obj.DataCacheVersion = this.DataCacheVersion;
            /// Cloning the Billing Fields
            if (this.BillingFields != null && this.BillingFields.Count > 0)
            {
                // The Clear calls are harmless on a fresh object; they make sure only cloned
                // entries remain.
                obj.BillingFields.Clear();
                ICollection keys = this.BillingFields.Keys;
                foreach (string key in keys)
                {
                    PopupBillingField lstField = (PopupBillingField)this.BillingFields[key];
                    if (lstField != null)
                    {
                        PopupBillingField newPBF = lstField.Clone();
                        obj.BillingFields.Add(key, newPBF);
                    }
                }
            }
            /// cloning Billing Field Values
            if (this.BillingFieldValues != null && this.BillingFieldValues.Count > 0)
            {
                obj.BillingFieldValues.Clear();
                ICollection keys = this.BillingFieldValues.Keys;

                foreach (string key in keys)
                {
                    Hashtable ht = (Hashtable)BillingFieldValues[key];
                    if (ht != null)
                    {
                        ICollection bkeys = ht.Keys;
                        Hashtable nHt = new Hashtable(ht.Count);
                        foreach (string bkey in bkeys)
                        {
                            PopupBillingFieldValue detail = (PopupBillingFieldValue)ht[bkey];
                            if (detail != null)
                            {
                                PopupBillingFieldValue newpopbilfiedval = detail.Clone();
                                nHt.Add(bkey, newpopbilfiedval);

                            }
                        }
                        // Unlike SubFieldValues cloning, an empty inner table is still copied, so
                        // keys are kept.
                        obj.BillingFieldValues.Add(key, nHt);
                    }
                }
            }
            /// cloning Billing Codes
            if (this.BillingCodes != null)
            {
                obj.BillingCodes = new Hashtable();
                ICollection keys = BillingCodes.Keys;
                foreach (string key in keys)
                {
                    BillingTypeCode code = (BillingTypeCode)BillingCodes[key];
                    if (code != null)
                    {
                        BillingTypeCode newcode = code.Clone();
                        obj.BillingCodes.Add(key, newcode);
                    }
                }
            }
            /// clone the media information
            if (this.MediaList != null)
            {
                obj.MediaList = new Hashtable();
                ICollection keys = this.MediaList.Keys;

                foreach (string key in keys)
                {
                    Media md = (Media)MediaList[key];
                    if (md != null)
                    {
                        Media nmd = md.Clone();
                        obj.MediaList.Add(key, nmd);
                    }
                }
            }
            /// clone the device information
            if (this.DeviceList != null)
            {
                obj.DeviceList = new Hashtable();
                ICollection keys = this.DeviceList.Keys;
                foreach (string key in keys)
                {
                    Device dv = (Device)DeviceList[key];
                    if (dv != null)
                    {
                        Device ndv = dv.Clone();
                        obj.DeviceList.Add(key, ndv);
                    }
                }
            }
            /// cloning the Globalcomments.
            if (this.GloablComments != null)
            {
                obj.GloablComments = new Hashtable();
                ICollection keys = this.GloablComments.Keys;

                foreach (string key in keys)
                {
                    GlobalComment gComment = (GlobalComment)GloablComments[key];
                    if (gComment != null)
                    {
                        GlobalComment ngComment = gComment.Clone();
                        obj.GloablComments.Add(key, ngComment);
                    }
                }
            }
            if (this.DispacthOptions != null)
            {
                obj.DispacthOptions = this.DispacthOptions.Clone();
            }
            if (this.Settings != null)
            {
                obj.Settings = this.Settings.Clone();
            }
            if (this.BPHelperList != null)
            {
                obj.BPHelperList = new List<BPHelper>();
                foreach (BPHelper bpHelper in this.BPHelperList)
                {
                    BPHelper bpClone = bpHelper.Clone();
                    obj.BPHelperList.Add(bpClone);
                }
            }

            if (this.ExternalPlugins != null)
            {
                obj.ExternalPlugins = new List<BPPlugin>();
                foreach (BPPlugin bpPlugin in this.ExternalPlugins)
                {
                    // The copy depends on BPPlugin.Clone for its depth.
                    BPPlugin bpClone = bpPlugin.Clone();
                    obj.ExternalPlugins.Add(bpClone);
                }
            }

            return obj;
        }
        #endregion

        #region IDeepCloneable Members
        /// <summary>
        /// This method clones the DataCache object.
        /// </summary>
        /// <returns>Returns the cloned data cache object.</returns>
        object IDeepCloneable.Clone()
        {
            return Clone();
        }
        #endregion

        /// <summary>
        /// These are predefined field type codes, 1 to 4.
        /// </summary>
        public const int Project_predefinedtype = 1;
        public const int Phase_predefinetype = 2;
        public const int Custom1_predefinetype = 3;
        public const int Custom2_predefinetype = 4;

        /// <summary>
        /// Project display codes run from 1 to 4, while phase display codes run from 0 to 3. A
        /// value such as 2 means "by number" for a project but "name (description)" for a phase.
        /// Always check it against the right validator.
        /// </summary>
        public const int PROJECT_DISPLAY_OPTION_BY_NAME = 1;
        public const int PROJECT_DISPLAY_OPTION_BY_NUMBER = 2;
        public const int PROJECT_DISPLAY_OPTION_NAMENUMBER = 3;
        public const int PROJECT_DISPLAY_OPTION_NUMBERNAME = 4;

        public const int PHASE_DISPLAY_OPTION_NAME = 0;
        public const int PHASE_DISPLAY_OPTION_DESC = 1;
        public const int PHASE_DISPLAY_OPTION_NAME_DESC = 2;
        public const int PHASE_DISPLAY_OPTION_DESC_NAME = 3;

        /// <summary>
        /// This represents predefind project field id values.
        /// </summary>
        public static string _DefaultProjectFieldID = "project";
        /// <summary>
        /// This represents the predefied field id value.
        /// </summary>
        public static string _DefaultPhaseFieldID = "phase";
        /// <summary>
        /// This represents the predefined field id value.
        /// </summary>
        public static string _DefaultCustomFieldFiledID = "customfield";
        /// <summary>
        /// This represents the predefined notes field id .
        /// </summary>
        public static string _DefaultNotesFieldID = "comment";
        /// <summary>
        /// This represents the predefined field id for Billing code.
        /// </summary>
        public static string _DefaultBillingCodeFieldID = "billcode";
        /// <summary>
        /// This represents the predefined field id forthe Media;
        /// </summary>
        public static string _DefaultMediaFieldID = "media";
        /// <summary>
        /// This represents the field values for the billing fields.
        /// </summary>
        public Hashtable BillingFields = new Hashtable();
        /// <summary>
        /// This represents the field values for the billing fields
        /// </summary>
        public Hashtable BillingFieldValues = new Hashtable();
        /// <summary>
        /// This proeprpty represents the billing codes.
        /// </summary>
        public Hashtable BillingCodes = new Hashtable();
        /// <summary>
        ///This represents the device list collection for the Cloud
        /// </summary>
        public Hashtable DeviceList { get; set; }
        /// <summary>
        /// This represents the Media List information for the server.
        /// </summary>
        public Hashtable MediaList = new Hashtable();
        /// <summary>
        /// This represents the Global comments information for the server.
        /// </summary>
        public Hashtable GloablComments { get; set; }
        /// <summary>
        /// This represents the Activity Dispatch Options received from the server.
        /// </summary>
        public ActivityDispacthOptions DispacthOptions { get; set; }
        /// <summary>
        /// This represents the popup settings from the server.
        /// </summary>
        public PopupSettings Settings { get; set; }
        /// <summary>
        /// This represents the BPHelper List
        /// </summary>
        public List<BPHelper> BPHelperList = new List<BPHelper>();
        /// <summary>
        /// This property represents the external plugin infromation.
        /// </summary>
        public IList<BPPlugin> ExternalPlugins { get; set; }

        /// <summary>
        /// This method returns the billing field value for the specified field id and number.
        /// </summary>
        /// <param name="FiledId">the billing field id</param>
        /// <param name="FiledNumber">the field value number</param>
        /// <returns>the billing field value or null if not found</returns>
        public PopupBillingFieldValue GetBillingFiledValue(string FiledId, string FiledNumber)
        {
            // Returns null when the field or the number is unknown. A null FiledId or FiledNumber
            // makes the Hashtable indexer throw ArgumentNullException.
            PopupBillingFieldValue detail = null;
            if (BillingFieldValues != null)
            {
                Hashtable lstBilingValues = (Hashtable)BillingFieldValues[FiledId];
                if (lstBilingValues != null)
                {
                    detail = (PopupBillingFieldValue)lstBilingValues[FiledNumber];
                }
            }
            return detail;
        }
        private IDataCacheEnumerator _enumarator;

        /// <summary>
        /// This is the Default Constructor for the Data Cache Class.
        /// </summary>
        public DataCache()
        {
            // Every cache builds its own enumerator, which is bound to this instance.
            this._enumarator = new IDataCacheEnumerator(this);
        }
        /// <summary>
        /// This property returns the Enumerator for the billing fields.
        /// </summary>
        public IDataCacheEnumerator Enumerator
        {
            get
            {
                return this._enumarator;
            }
        }
        /// <summary>
        /// This method checks whether the nDisplay is valid or not
        /// </summary>
        /// <param name="nDisplay">this represents the display value</param>
        /// <returns>returns true if the nDisplay is valid</returns>
        public static bool IsValidProjectDisplay(int nDisplay)
        {
            // Only the values 1 to 4 are accepted.
            if (nDisplay != DataCache.PROJECT_DISPLAY_OPTION_BY_NAME &&
                nDisplay != DataCache.PROJECT_DISPLAY_OPTION_BY_NUMBER &&
                nDisplay != DataCache.PROJECT_DISPLAY_OPTION_NAMENUMBER &&
                nDisplay != DataCache.PROJECT_DISPLAY_OPTION_NUMBERNAME)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// This method checks whether the nDispaly is valid or not.
        /// </summary>
        /// <param name="nDisplay">this represents the display value</param>
        /// <returns>returns true if the nDisplay is valid</returns>
        public static bool IsValidPhaseDisplay(int nDisplay)
        {
            // Only the values 0 to 3 are accepted.
            if (nDisplay != DataCache.PHASE_DISPLAY_OPTION_NAME &&
                nDisplay != DataCache.PHASE_DISPLAY_OPTION_DESC &&
                nDisplay != DataCache.PHASE_DISPLAY_OPTION_NAME_DESC &&
                nDisplay != DataCache.PHASE_DISPLAY_OPTION_DESC_NAME)
            {
                return false;
            }
            return true;
        }
    }
}
