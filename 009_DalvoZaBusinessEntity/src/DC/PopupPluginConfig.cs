/*
 * Describes the settings a popup plugin runs with, shaped for XML under the popupconfig type name.
 * The constructor fills in defaults for batch size, timeouts, snooze limits, cache refresh,
 * display switches, dispatch behaviour and cache options. Because the XML serializer runs this
 * constructor first, any value missing from the XML keeps its default. The popup mode is stored as
 * a raw integer in the mode attribute and exposed through Mode, which reads any integer that is
 * not a defined PopupMode as Local.
 */
#region Using directives...
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using DalvoZa.Common;
#endregion

namespace DalvoZa.Business.Entity.DC
{
    /// <summary>
    /// Represents Popup Plugin Configuration
    /// </summary>
    /// <CreateDate>18/Sept/2012</CreateDate>
    /// <ModifyDate>18/Sept/2012</ModifyDate>
    /// <version>11001</version>
    [Serializable, XmlType("popupconfig")]
    public class PopupPluginConfig
    {
        public PopupPluginConfig()
        {
            MaxBatchCount = 250;
            MaxBatchTimeOut = 180;
            MaxSnoozeTime = 300;
            MaxSnoozeClicks = 5;
            CacheRefreshInterval = 300;
            LockServerSettings = false;
            BillingPopupPosition = false;
            DisableAutoSelectLastSelected = false;
            DisableBaloonTips = false;
            DisableDeptFilder = false;
            ShowOnlySupportedMedia = false;
            EnableWebManagerLink = true;
            AuthenticateWebManager = false;
            EnablePRLink = false;
            AuthenticatePR = false;
            AllowAddUnlistedItem = false;
            UnlistedItem_validation = false;
            EnforeDeptFilterAlways = false;
            LimitListToUserDept = false;
            DispatchMode = ActivityQueryMode.XmlOnly;
            DispatchPoolingInterval = 5;
            GlobalCommentsType = BillingFieldSelectionType.CustomWithoutMaster;
            // Plural names default to null, not to empty text, so consumers must treat null as "no
            // custom name".
            MediaPluralName = null;
            MediaDisabled = false;
            MediaRequired = false;
            CommentsPluralName = null;
            CommentsDisabled = false;
            CommentsRequired = false;
            DeptPluralName = null;
            BillingTypeCodePluralName = null;
            BillingTypeCodeDisabled = false;
            BillingTypeCodeRequired = false;
            DoNotBuildDataCacheOnStartup = false;
            UsePasswordForDataCacheCompress = false;
            UseMsgPackSerializerForDataCache = true;
            // The cache password defaults to an empty string, unlike the plural-name fields, which
            // default to null.
            PopupCachePassword = "";
            LPI = 0;
            ConfigUpdateMode = PopupConfigUpdateMode.Both;
            DispatchUseAlternative = false;
            // This assignment goes through the Mode setter, so ModeInt starts as the integer value
            // of PopupMode.Local.
            Mode = PopupMode.Local;
        }

        /// <summary>
        /// ModeInt is what the XML serializer reads and writes for the mode. Any integer can arrive
        /// here, and Mode filters it only on read.
        /// </summary>
        [XmlAttribute("mode")]
        public int ModeInt { get; set; }

        #region Properties for Popup

        [XmlIgnore]
        public PopupMode Mode
        {
            get
            {
                PopupMode modeSet = PopupMode.Local;
                // Example: a stored value of 99 that PopupMode does not define fails this check.
                // Mode then reads as Local, while ModeInt still holds 99 and is written back
                // unchanged.
                if (Enum.IsDefined(typeof(PopupMode), this.ModeInt))
                {
                    modeSet = (PopupMode)this.ModeInt;
                }
                return modeSet;
            }

            set
            {
                // The setter does no validation. An out-of-range value cast to PopupMode is stored
                // as is and later reads back as Local.
                this.ModeInt = (int)value;
            }
        }

        [TrimAttribute]
        [XmlAttribute("settings")]
        public string Settings { get; set; }

        /// <summary>
        /// The constructor assigns no value to ActiveFields, Settings, the logos or WebManagerURL,
        /// so they stay null, and the Guid ids stay Guid.Empty, until assigned.
        /// </summary>
        [XmlElement("activefields")]
        public List<PopupFieldInfo> ActiveFields { get; set; }


        public CustomLogo CustomLogo { get; set; }

        public CustomLogo FooterLogo { get; set; }

        public Guid PluginID { get; set; }

        public Guid CacheVersion { get; set; }

        public long CacheTime { get; set; }

        public int MaxBatchCount { get; set; }

        public int MaxBatchTimeOut { get; set; }

        public int MaxSnoozeTime { get; set; }

        public int MaxSnoozeClicks { get; set; }

        public int CacheRefreshInterval { get; set; }

        public bool LockServerSettings { get; set; }

        public bool BillingPopupPosition { get; set; }

        public bool DisableAutoSelectLastSelected { get; set; }

        public bool DisableBaloonTips { get; set; }

        public bool DisableDeptFilder { get; set; }

        public bool ShowOnlySupportedMedia { get; set; }

        public bool EnableWebManagerLink { get; set; }

        public bool AuthenticateWebManager { get; set; }

        public bool EnablePRLink { get; set; }

        public bool AuthenticatePR { get; set; }

        public bool AllowAddUnlistedItem { get; set; }

        public bool UnlistedItem_validation { get; set; }

        public bool EnforeDeptFilterAlways { get; set; }

        public bool LimitListToUserDept { get; set; }

        public ActivityQueryMode DispatchMode { get; set; }

        public int DispatchPoolingInterval { get; set; }

        public BillingFieldSelectionType GlobalCommentsType { get; set; }

        public string MediaPluralName { get; set; }

        public bool MediaDisabled { get; set; }

        public bool MediaRequired { get; set; }

        public string CommentsPluralName { get; set; }

        public bool CommentsDisabled { get; set; }

        public bool CommentsRequired { get; set; }

        public string DeptPluralName { get; set; }

        public string BillingTypeCodePluralName { get; set; }

        public bool BillingTypeCodeDisabled { get; set; }

        public bool BillingTypeCodeRequired { get; set; }

        public bool DoNotBuildDataCacheOnStartup { get; set; }

        public bool UsePasswordForDataCacheCompress { get; set; }

        public bool UseMsgPackSerializerForDataCache { get; set; }

        public string PopupCachePassword { get; set; }

        public int LPI { get; set; }

        public PopupConfigUpdateMode ConfigUpdateMode { get; set; } 

        public bool DispatchUseAlternative { get; set; }

        public string WebManagerURL { get; set; }


        #endregion Properties
    }
}
