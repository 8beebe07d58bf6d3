using System;

namespace DalvoZa.Business.Entity.DM
{
    /// <summary>
    /// Links one device to one AirPrint server. IsDefault marks the default device for that server.
    /// </summary>
    public class EquipmentAirPrintServerMapEntity : BaseEntity
    {
        /// <summary>
        /// ID
        /// </summary>
        public Guid ID { get; set; }

        /// <summary>
        /// EquipmentID
        /// </summary>
        public Guid EquipmentID { get; set; }

        /// <summary>
        /// ServerID
        /// </summary>
        public Guid ServerID { get; set; }

        /// <summary>
        /// Is Default
        /// </summary>
        public bool IsDefault { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        public byte Status { get; set; }
    }
}
