using DalvoZa.Common;
using System;

namespace DalvoZa.Business.Entity.DM
{
    /// <summary>
    /// Trim is set on Name, Model and SerialNumber but not on IPAddress.
    /// </summary>
    public class AirPrintEquipmentInfoEntity : BaseEntity
    {
        /// <summary>
        /// EquipmentID
        /// </summary>
        public Guid EquipmentID { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        [Trim]
        public string Name { get; set; }

        /// <summary>
        /// Model
        /// </summary>
        [Trim]
        public string Model { get; set; }

        /// <summary>
        /// IPAddress
        /// </summary>
        public string IPAddress { get; set; }

        /// <summary>
        /// SerialNumber
        /// </summary>
        [Trim]
        public string SerialNumber { get; set; }

        /// <summary>
        /// Manufacture ID
        /// </summary>
        public int ManufacturerID { get; set; }

        /// <summary>
        /// Is Default
        /// </summary>
        public bool IsDefault { get; set; }

        /// <summary>
        /// BwOnly
        /// </summary>
        public bool BwOnly { get; set; }
    }
}
