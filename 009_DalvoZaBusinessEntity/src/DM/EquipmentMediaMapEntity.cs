/*
 * Links one equipment to one media item by their IDs, carrying its own map ID and a status byte.
 */
using DalvoZa.Common;
using System;

namespace DalvoZa.Business.Entity.DM
{
    [Serializable]
    public class EquipmentMediaMapEntity : BaseEntity
    {
        public Guid EquipmentID { get; set; }
        public Guid MediaID { get; set; }
        public Guid DM_EquipmentMediaMapID { get; set; }
        public Byte Status { get; set; }
    }
}
