/*
 * Links a print queue to an equipment item by ID, with status and nullable UTC timestamps;
 * MappedEquipmentEntity is a lighter ID-and-name pair.
 */
using System;

namespace DalvoZa.Business.Entity.DM
{
    [Serializable]
    public class PRQueueEquipmentMapEntity : BaseEntity
    {
        public Guid PRQueueEquipmentMapID { get; set; }
        public Guid PRPrintQueueId { get; set; }
        public string PRQueueName { get; set; }
        public Guid EquipmentId { get; set; }
        public byte Status { get; set; }
        public DateTime? CreateDateUtc { get; set; }
        public DateTime? LastModifiedUtc { get; set; }
    }

    public class MappedEquipmentEntity
    {
        public Guid EquipmentID { get; set; }
        public string EquipmentName { get; set; }
    }
}
