using System;
using System.Collections.Generic;
using DalvoZa.Business.Entity.RQM;

namespace Abacus.Cache.Entity
{
    /// <summary>
    /// CacheRemoteQueueManagementGroup
    /// </summary>
    [Serializable]
    public class CacheRemoteQueueManagementGroup : CacheBaseGroup
    {
        /// <summary>
        /// DriverCache
        /// </summary>
        public List<DriverEntity> DriverCache { get; set; }
        /// <summary>
        /// DriverProfileCache
        /// </summary>
        public List<DriverProfileEntity> DriverProfileCache { get; set; }
        /// <summary>
        /// RemoteDeviceCache
        /// </summary>
        public List<RemoteDeviceEntity> RemoteDeviceCache { get; set; }
        /// <summary>
        /// RemoteDevicePackageInfoCache
        /// </summary>
        public List<RemoteDevicePackageInfoEntity> RemoteDevicePackageInfoCache { get; set; }
        /// <summary>
        /// ZonesCache
        /// </summary>
        public List<ZonesEntity> ZonesCache { get; set; }
        /// <summary>
        /// ZoneQueueMapCache
        /// </summary>
        public List<ZoneQueueMapEntity> ZoneQueueMapCache { get; set; }
        /// <summary>
        /// PermissionCache
        /// </summary>
        public List<PermissionEntity> PermissionCache { get; set; }
        /// <summary>
        /// PermissionDetailsCache
        /// </summary>
        public List<PermissionDetailsEntity> PermissionDetailsCache { get; set; }
        /// <summary>
        /// WorkstationTrackingDetailsCache
        /// </summary>
        public List<WorkstationTrackingDetailsEntity> WorkstationTrackingDetailsCache { get; set; }
        /// <summary>
        /// RemoteDevicesCache
        /// </summary>
        public List<RemoteDeviceServingCacheEntity> RemoteDevicesCache { get; set; }
        /// <summary>
        /// RQM Permission
        /// </summary>
        public List<DevicePermissionDetailsCache> RQMPermissionCache { get; set; }
    }
}
