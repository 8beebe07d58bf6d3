/*
 * Carries a request, read from or written to XML, that names which server-side caches or tables to
 * build or refresh. Each bool property maps to one attribute of the buildcache_request element,
 * and Application names the caller. ToLog turns the request into a short text line for logging
 * that shows only the flags that are set.
 */
using System;
using System.Xml.Serialization;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.TR
{
    /// <summary>
    /// XmlRoot sets the outer element name buildcache_request. Without it, XmlSerializer would use
    /// the class name, and documents already written would not match.
    /// </summary>
    [Serializable()]
    [XmlRoot("buildcache_request")]
    public class BuildCacheRequest
    {
        /// <summary>
        /// Trim is an attribute from DalvoZa.Common. It is also placed on the string members of the
        /// other request and job types here.
        /// </summary>
        [Trim]
        [XmlAttribute("application")]
        public string Application { get; set; }

        /// <summary>
        /// Time time to build particular cache or both.
        /// </summary>
        /// <remarks>This is not mean ALL CACHE, you need to ask for individually</remarks>
        [XmlAttribute("build_datacache")]
        public bool BuildCache { get; set; }
        /// <summary>
        /// Serialized requests carry the XML attribute name, not the property name. Renaming a
        /// property keeps the wire format, but renaming an attribute string breaks existing senders
        /// and readers.
        /// </summary>
        [XmlAttribute("forcerebuild_datacache")]
        public bool ForeceBuildDataCache { get; set; }
        [XmlAttribute("build_mediacache")]
        public bool BuildMediaCache { get; set; }
        [XmlAttribute("build_devicemediacache")]
        public bool BuildDeviceMediaCache { get; set; }
        [XmlAttribute("build_mediaaliasescache")]
        public bool BuildMediaAliasesCache { get; set; }
        [XmlAttribute("build_pagesizecache")]
        public bool BuildPagesizeCache { get; set; }
        [XmlAttribute("build_devicepagesizecache")]
        public bool BuildDevicePagesizeCache { get; set; }
        [XmlAttribute("build_pagesizealiasescache")]
        public bool BuildPagesizeAliasesCache { get; set; }
        /// <summary>
        /// The attribute text must stay exactly as written, because XmlSerializer matches attribute
        /// names character for character.
        /// </summary>
        [XmlAttribute("build_gloablsettingscache")]
        public bool BuildGlobalSettingsCache { get; set; }
        [XmlAttribute("build_equipmentcache")]
        public bool BuildEquipmentCache { get; set; }
        [XmlAttribute("build_licensecache")]
        public bool BuildLicenseCache { get; set; }
        [XmlAttribute("build_aliases")]
        public bool BuildAliasesCache { get; set; }
        [XmlAttribute("build_userdelegations")]
        public bool BuildUserDelegations { get; set; }
        [XmlAttribute("build_usercache")]
        public bool BuildUserCache { get; set; }
        [XmlAttribute("build_rulecache")]
        public bool BuildRuleCache { get; set; }
        /// <summary>
        /// XML attribute names are case-sensitive. Mixed-case names such as build_FollowmeList must
        /// be sent with this exact casing to be picked up.
        /// </summary>
        [XmlAttribute("build_FollowmeList")]
        public bool BuildFollowmeListCache { get; set; }
        [XmlAttribute("build_plugincache")]
        public bool BuildPluginCache { get; set; }
        [XmlAttribute("build_DeviceList")]
        public bool BuildDeviceListCache { get; set; }
        /// <summary>
        /// Set to true if want to refresh Billing Type code
        /// </summary>
        /// 
        [XmlAttribute("build_BillingTypeCodes")]
        public bool BuildBillingTypeCodes { get; set; }
        /// <summary>
        /// Set to true if want to refresh Billing Type fields
        /// </summary>
        /// 
        [XmlAttribute("build_BillingField")]
        public bool BuildBillingField { get; set; }
        /// <summary>
        /// Set to true if want to refresh Role_AccessPolicy table
        /// </summary>
        /// 
        [XmlAttribute("build_AccessPolicy")]
        public bool BuildAccessPolicy { get; set; }
        /// <summary>
        /// Set to true if want to build user activity department changed
        /// </summary>
        /// 
        [XmlAttribute("build_UserDepartmentChanged")]
        public bool BuildUserDepartmentChanged { get; set; }

        /// <summary>
        /// Builds a single log line by appending one fragment per property in a fixed order. That
        /// order differs from the order of declaration. For example, with Application "Svc",
        /// BuildCache true and BuildUserCache true, the result is " app=Svc BuildCache=True
        /// BuildUserCache=True".
        /// </summary>
        public string ToLog()
        {
            string logStr = string.Empty;

            // The app part is always present. A null or empty Application prints the literal text
            // null, so the line never starts empty.
            logStr += " app=" + (string.IsNullOrEmpty(Application) ? "null" : Application);
            // Each flag is appended only when it is true, and bool.ToString() yields "True". False
            // flags add nothing, so a request with no flags set logs only the app part.
            logStr += BuildCache ? " BuildCache=" + BuildCache.ToString() : string.Empty;
            logStr += ForeceBuildDataCache ? " ForeceBuildDataCache=" + ForeceBuildDataCache.ToString() : string.Empty;
            logStr += BuildMediaCache ? " BuildMediaCache=" + BuildMediaCache.ToString() : string.Empty;
            logStr += BuildMediaAliasesCache ? " BuildMediaAliasesCache=" + BuildMediaAliasesCache.ToString() : string.Empty;
            logStr += BuildPagesizeCache ? " BuildPagesizeCache=" + BuildPagesizeCache.ToString() : string.Empty;
            logStr += BuildPagesizeAliasesCache ? " BuildPagesizeAliasesCache=" + BuildPagesizeAliasesCache.ToString() : string.Empty;
            logStr += BuildGlobalSettingsCache ? " BuildGlobalSettingsCache=" + BuildGlobalSettingsCache.ToString() : string.Empty;
            logStr += BuildEquipmentCache ? " BuildEquipmentCache=" + BuildEquipmentCache.ToString() : string.Empty;
            logStr += BuildLicenseCache ? " BuildLicenseCache=" + BuildLicenseCache.ToString() : string.Empty;
            logStr += BuildAliasesCache ? " BuildAliasesCache=" + BuildAliasesCache.ToString() : string.Empty;
            logStr += BuildUserDelegations ? " BuildUserDelegations=" + BuildUserDelegations.ToString() : string.Empty;
            logStr += BuildUserCache ? " BuildUserCache=" + BuildUserCache.ToString() : string.Empty;
            logStr += BuildPluginCache ? " BuildPluginCache=" + BuildPluginCache.ToString() : string.Empty;
            logStr += BuildAccessPolicy ? " BuildAccessPolicy=" + BuildAccessPolicy.ToString() : string.Empty;
            logStr += BuildDeviceListCache ? " BuildDeviceListCache=" + BuildDeviceListCache.ToString() : string.Empty;
            logStr += BuildUserDepartmentChanged ? " BuildUserDepartmentChanged=" + BuildUserDepartmentChanged.ToString() : string.Empty;
            logStr += BuildDeviceMediaCache ? " BuildDeviceMediaCache=" + BuildDeviceMediaCache.ToString() : string.Empty;
            logStr += BuildDevicePagesizeCache ? " BuildDevicePagesizeCache=" + BuildDevicePagesizeCache.ToString() : string.Empty;
            logStr += BuildBillingTypeCodes ? " BuildBillingTypeCodes=" + BuildBillingTypeCodes.ToString() : string.Empty;
            logStr += BuildBillingField ? " BuildBillingField=" + BuildBillingField.ToString() : string.Empty;

            // Every fragment starts with a space, so the returned string begins with a leading
            // space.
            return logStr;
        }
    }

}
