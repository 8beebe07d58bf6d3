/*
 * Declares the serializable enums of the cache layer: a name for each cache, a cache's
 * availability status, the individual cache areas that can be rebuilt, a yes/no value and a
 * work-from-home acknowledgement result. Most members take implicit values, so inserting or
 * reordering a member changes the number of every member after it.
 */
using System;

namespace Abacus.Cache.Entity
{
    /// <summary>
    /// The definitive list of cache names in the whole system.
    /// </summary>
    [Serializable]
    public enum CacheNames
    {
        /// <summary>
        /// Unknown = 0 is the value a default or uninitialized CacheNames holds; the rest count up
        /// implicitly, so Aliases is 1 and RemoteQueueManagement is 11.
        /// </summary>
        Unknown = 0,
        Aliases,
        Users,
        PageSizes,
        Devices,
        BillingTypeCodes,
        CommonItems,
        Rules,
        BillingItems,
        Popup,
        PrintProviderMappings,
        RemoteQueueManagement
    }

    /// <summary>
    /// Status
    /// </summary>
    [Serializable]
    public enum CacheStatusEnum
    {
        /// <summary>
        /// Numbering starts at 1, so default(CacheStatusEnum), which is 0, matches no named status.
        /// </summary>
        Available = 1,
        NotAvailable,
        BuildInProgress
    }

    /// <summary>
    /// Rebuild Items
    /// </summary>
    [Serializable]
    public enum RebuildItems
    {
        /// <summary>
        /// Each member without an explicit value takes the previous value plus one, so this run
        /// goes from None = 0 to UsersCacheLocations = 30; the explicit values below restart the
        /// count and leave 33, 34, 42, 57, 73 and 74 unused.
        /// </summary>
        None = 0,
        AliasesCacheAll,
        BillingItemsBillingFieldsCache,
        BillingTypeCodesCache,
        PageSizesCache,        
        CommonCacheAll,
        CommonCacheGlobalSettings,
        AliasesCache,
        BillingItemsCacheAll,
        BillingTypeCodesCacheAll,
        RulesCacheAll,
        RulesCache,
        RulesCacheDeviceRuleMaps,
        RulesCacheEquipmentRuleMaps,
        RulesCacheEquipmentGroupRuleMaps,
        UsersCacheAll,
        UsersCache,
        UsersCacheGroups,
        UsersCacheDepartments,
        UsersCacheDepartmentUserMaps,
        UsersCacheAppSettings,
        UsersCacheWorkstations,
        UsersCacheWorkstationUsers,
        DevicesCacheAll,
        DevicesCache,
        DevicesCacheEquipments,
        DevicesCacheEquipmentGroups,
        DevicesCacheMedias,
        DevicesCacheEquipmentMediaMaps,
        DevicesCachePrices,
        UsersCacheLocations,
        CommonCacheBillingFieldValues = 31,
        CommonCachePopupSettings,
        /// <summary>
        /// Pinned to 35, so the count resumes from here and CommonCacheComments becomes 36.
        /// </summary>
        RqmDeviceCachePrintQueues = 35,
        CommonCacheComments,
        CommonCachePlugins,
        PageSizesCacheAll,
        DeviceCachePrintQueues,
        DevicesTasks,
        DevicesDefaultBillings,
        DevicesCachePricePRCatalogs = 43,
        PrintProviderMappingsCache,
        BillingFieldExtendedValues,
        CommonCacheScanDestinations,
        CommonCacheScanSettings,
        /// <summary>
        /// CopySettings is pinned to 75, and the next member is pinned back to 48, so
        /// ScanDestinationAccesses directly follows ScanSettings = 47 and the run ends at
        /// CommonCachePopupEUN = 56.
        /// </summary>
        CommonCacheCopySettings = 75,
        CommonCacheScanDestinationAccesses = 48,
        CommonCacheEmailTemplates,
        CommonCacheCurrentAccounts,
        CommonCacheLicenses,
        CommonCacheLicenseInfo,
        CommonCacheServerSettings,
        BillingItemsCachePriceCatalogProjectDetails,
        DevicesCachePRQueueEquipmentMap,
        CommonCachePopupEUN,

        /// Rq Areas and removes complete cache entry
        RemoteQueueManagementCacheAll = 58,
        /// <summary>
        /// Counts on from RemoteQueueManagementCacheAll = 58, so Driver is 59 and
        /// RemoteQueueManagementRqmPermissions ends at 72.
        /// </summary>
        RemoteQueueManagementDriver,
        RemoteQueueManagementDriverProfile,
        RemoteQueueManagementRemoteDevice,
        RemoteQueueManagementRemoteDevicePackageInfo,
        RemoteQueueManagementZones,
        RemoteQueueManagementZoneQueueMap,
        RemoteQueueManagementPermission,
        RemoteQueueManagementPermissionDetails,
        RemoteQueueManagementWorkstationTrackingDetails,
        RemoteQueueManagementUserDevicePermissions,
        RemoteQueueManagementConfigsDetails,
        RemoteQueueManagementRemoteDeviceDetails,

        /// Areas require possible implications clean up such as qm_device or packages get deleted
        RemoteQueueManagementRemoteDeviceCache,
        RemoteQueueManagementRqmPermissions
    }

    /// <summary>
    /// Yes No Value
    /// </summary>
    [Serializable]
    public enum YesNoValue
    {
        /// <summary>
        /// NO = 0 makes it the default value of any YesNoValue; Yes is 1.
        /// </summary>
        NO = 0,
        Yes
    }
    #region Work from  home
    /// <summary>
    /// Acknowldegement
    /// </summary>
    [Serializable]
    public enum Acknowledgement
    {
        /// <summary>
        /// Failure
        /// </summary>
        Fail = 0,

        /// <summary>
        /// Success
        /// </summary>
        Success = 1,

        /// <summary>
        /// Duplicate
        /// </summary>
        Duplicate = 3,
    }
    #endregion Work from home
}
