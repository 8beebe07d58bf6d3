using System;

namespace DalvoZa.Business.Entity.DM
{
    /// <summary>
    /// importing to abacus
    /// </summary>
    [Serializable]
    public class EquipmentImportData
    {
        /// <summary>
        /// parameterless constructor
        /// </summary>
        public EquipmentImportData()
        { }

        /// <summary>
        /// Equipment id
        /// </summary>
        public Guid EquipmentID { get; set; }

        /// <summary>
        /// name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// ip address
        /// </summary>
        public string IPAddress { get; set; }

        /// <summary>
        /// serial number of device
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// Selection of device for bulk update
        /// </summary>
        public bool IsSelected { get; set; }
    }
}
