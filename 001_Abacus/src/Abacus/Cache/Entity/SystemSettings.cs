/*
 * Serializable settings groups for batching, snoozing, popup configuration, external links and
 * activity querying, bound to XML attributes with typed values. Unlike the all-string cache types,
 * these are converted on read. An int or bool attribute whose text does not parse makes
 * XmlSerializer fail, and an absent attribute leaves the default of 0 or false.
 */
using System;
using System.Xml.Serialization;
using DalvoZa.Common;

namespace Abacus.Cache.Entity
{
    [Serializable]
    public class BatchSettings
    {
        /// <summary>
        /// Neither value is range-checked, so 0 or negative numbers pass through unchanged.
        /// </summary>
        [XmlAttribute("maxcount")]
        public int MaxCount { get; set; }
        [XmlAttribute("timeout")]
        public int TimeOutinSec { get; set; }
    }
    [Serializable]
    public class SnoozeSettings
    {
        [XmlAttribute("maxclicks")]
        public int MaxClicks { get; set; }
        [XmlAttribute("snoozetime")]
        public int SnoozeTimeInSec { get; set; }
    }

    [Serializable]
    public class ConfigSettings
    {
        /// <summary>
        /// Attribute names here differ in style and spelling from the property names, so the XML
        /// must use them exactly as written, for example enfore_deprtfilter and
        /// cacherefershinterval.
        /// </summary>
        [XmlAttribute("lockserversettings")]
        public bool LockServerSettings { get; set; }
        [XmlAttribute("disable_balloontips")]
        public bool DisableBalloontips { get; set; }
        [XmlAttribute("disable_autoselectlastitems")]
        public bool DisableAutoSelectLastBilling { get; set; }
        [XmlAttribute("disable_departmentfilter")]
        public bool DisableDepartmentFilter { get; set; }
        [XmlAttribute("allow_addunlisteitem")]
        public bool AllowAddUnlistedItems { get; set; }
        [XmlAttribute("unlisted-validation")]
        public int UnlistedValidation { get; set; }
        [XmlAttribute("disablePopupPosition")]
        public bool DisablePopupPositionChange { get; set; }
        [XmlAttribute("enfore_deprtfilter")]
        public bool EnforceDeptFilter { get; set; }
        [XmlAttribute("limitdeptfiltertousersdept")]
        public bool LimitDepartmentFilterToUsersDept { get; set; }
        [XmlAttribute("cacherefershinterval")]
        public int CacheRefershInterval { get; set; }
    }

    [Serializable]
    public class ExternalLinks
    {
        [XmlAttribute("show_webmanager_link")]
        public bool ShowWebManagerLink { get; set; }
        [XmlAttribute("authenticate_webmanager")]
        public bool AuthenticateWM { get; set; }
        [XmlAttribute("show_pr_link")]
        public bool ShowPRLink { get; set; }
        [XmlAttribute("authenticate_pr")]
        public bool AuthenticatePR { get; set; }
        /// <summary>
        /// Stored as given; no URL format is checked.
        /// </summary>
        [XmlAttribute("webmanager_url")]
        public string WebManagerURL { get; set; }
    }
    [Serializable]
    public class ActivityQuerySetting
    {
        /// <summary>
        /// The enum is written and read by member name, so text that names no ActivityQueryMode
        /// member makes deserialization fail.
        /// </summary>
        [XmlAttribute("mode")]
        public ActivityQueryMode Mode { get; set; }
        [XmlAttribute("interval")]
        public int IntervalInSec { get; set; }
    }


}
