/*
 * Serializable cache entry for a remotely served device. It extends BaseCacheEntity with the map
 * and device ids, network and port details, driver and profile references, monitoring and
 * printing-feature codes, a sync-cache version string, and the related remote device, driver and
 * driver profile entities.
 */
using System;
using DalvoZa.Common;
using DalvoZa.Business.Entity.RQM;

namespace Abacus.Cache.Entity
{
     [Serializable]
    public sealed class RemoteDeviceServingCacheEntity : BaseCacheEntity
    {

        public RemoteDeviceServingCacheEntity()
        {
        }

         public Guid MapId { get; set; }
         public Guid DeviceId { get; set; }
         public string Name { get; set; }
         public string IPAddress { get; set; }
         public PortType PortType { get; set; }
         public string DriverReference { get; set; }
         public string DriverModel { get; set; }
         public string InfName { get; set; }
         public string ProfileRefernce { get; set; }
         public Int16 MonitorType { get; set; }
         public Byte TrackingStatus { get; set; }
         public Int16 EnablePrintingRules { get; set; }
         public Byte EnablePrintRetrieval { get; set; }
         public Int16 EnablePrintValidation { get; set; }
         public String DeviceSyncCacheVersion { get; set; }
        /// <summary>
        /// These related entities start null until assigned.
        /// </summary>
        public RemoteDeviceEntity RemoteDeviceEntity { get; set; }
        public DriverEntity DriverEntity { get; set; }
        public DriverProfileEntity DriverProfileEntity { get; set; }
    }
}
