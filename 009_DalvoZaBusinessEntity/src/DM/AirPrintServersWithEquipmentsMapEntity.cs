using DalvoZa.Common;
using System;
using System.Collections.Generic;

namespace DalvoZa.Business.Entity.DM
{
    /// <summary>
    /// NoOfEquipment is stored on its own and is not derived from Equipments, so the two can
    /// differ. Equipments has no initializer and may be null.
    /// </summary>
    public class AirPrintServersWithEquipmentsMapEntity : BaseEntity
    {
        /// <summary>
        /// ID
        /// </summary>
        public Guid ID { get; set; }

        /// <summary>
        /// AutoRegistration IPAddress
        /// </summary>
        [Trim]
        public string IPAddress { get; set; }

        /// <summary>
        /// AutoRegistration Server ID
        /// </summary>
        public Guid ServerID { get; set; }

        /// <summary>
        /// AutoRegistration ServerName
        /// </summary>
        [Trim]
        public string ComputerName { get; set; }

        /// <summary>
        /// NoOfEquipment
        /// </summary>
        public int NoOfEquipment { get; set; }

        /// <summary>
        /// DefaultEquipmentName 
        /// </summary>
        public string DefaultEquipmentName { get; set; }

        /// <summary>
        /// DefaultEquipmentID
        /// </summary>
        public Guid DefaultEquipmentID { get; set; }

        /// <summary>
        /// Equipment Dispaly
        /// </summary>
        public List<string> Equipments { get; set; }
    }
}
