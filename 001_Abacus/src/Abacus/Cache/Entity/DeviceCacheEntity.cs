/*
 * Serializable cache entry for one device. It holds the device id, name and notes, an optional
 * equipment id, and the service and remote queue types. It also carries the equipment,
 * embedded-module and print-queue entities attached to the device.
 */
using System;
using DalvoZa.Common;
using DalvoZa.Business.Entity;
using DalvoZa.Business.Entity.DM;
using DevEntity = DalvoZa.Business.Entity.DM;

namespace Abacus.Cache.Entity
{
    [Serializable]
    public sealed class DeviceCacheEntity : BaseCacheEntity
    {
        public DeviceCacheEntity()
        {

        }
        #region "Properties"
       
        public Guid DeviceID { get; set; }
      
        public string Name { get; set; }
        
        public string Notes { get; set; }
        
        public Guid? EquipmentID { get; set; }
        
        public DeviceServiceType DeviceServiceType { get; set; }
      
        /// <summary>
        /// Nothing in this class keeps this object in step with EquipmentID.
        /// </summary>
        public DevEntity.EquipmentEntity Equipment { get; set; }
       
        public DeviceEmbeddedModulesEntity DeviceEmbeddedModule { get; set; }
      
        public DevicePrintQueuesEntity DevicePrintQueue { get; set; }

        public RemoteQueueType RemoteQueueType { get; set; }

        #endregion
    }
}
