using System;
using System.Collections.Generic;
using DalvoZa.Business;
using DalvoZa.Business.Entity.DM;
using DalvoZa.Business.Entity.PR;
using DalvoZa.Business.Entity.SM;
using DalvoZa.Business.Entity.AB;

namespace Abacus.Cache.Entity
{
    /// <summary>
    /// CacheDeviceGroup
    /// </summary>
    [Serializable]
    public class CacheDeviceGroup : CacheBaseGroup
    {
        /// <summary>
        /// DevicesCache
        /// </summary>
        public List<DeviceCacheEntity> DevicesCache { get; set; }
        /// <summary>
        /// EquipmentsCache
        /// </summary>
        public List<EquipmentEntity> EquipmentsCache { get; set; }
        /// <summary>
        /// MediasCache
        /// </summary>
        public List<MediaCacheEntity> MediasCache { get; set; }
        /// <summary>
        /// EquipmentMediaMapCache
        /// </summary>
        public List<EquipmentMediaMapCacheEntity> EquipmentMediaMapCache{ get; set; }
        /// <summary>
        /// EquipmentGroupsCache
        /// </summary>
        public List<EquipmentGroupsEntity> EquipmentGroupsCache { get; set; }
        /// <summary>
        /// PriceCatalogsCache
        /// </summary>
        public List<PriceCatalogEntity> PriceCatalogsCache { get; set; }
        /// <summary>
        /// DevicePrintQueuesCache
        /// </summary>
        public List<DevicePrintQueuesEntity> DevicePrintQueuesCache { get; set; }
        /// <summary>
        /// RQMPrintQueuesCache
        /// </summary>
        public List<DevicePrintQueuesEntity> RQMDevicePrintQueuesCache { get; set; }
        /// <summary>
        /// TasksCache
        /// </summary>
        public List<TasksEntity> TasksCache { get; set; }
        /// <summary>
        /// DefaultBillingsCache
        /// </summary>
        public List<DefaultBillingEntity> DefaultBillingsCache { get; set; }
        /// <summary>
        /// PricePrCatalogsCache
        /// </summary>
        public List<PricePRCatalogEntity> PricePrCatalogsCache { get; set; }
        /// <summary>
        /// PRQueueEquipmentMapCache
        /// </summary>
        public List<PRQueueEquipmentMapEntity> PRQueueEquipmentMapsCache { get; set; }
    }
}
