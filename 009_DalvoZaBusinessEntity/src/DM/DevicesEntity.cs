using DalvoZa.Common;
using DalvoZa.Business.Entity.PR;
using System;
using System.Collections.Generic;


namespace DalvoZa.Business.Entity.DM
{
    /// <summary>
    /// The device entity
    /// </summary>
    [Serializable]
    public class DevicesEntity : BaseEntity
    {
        #region Constructor
        /// <summary>
        /// dafault constructor for DevicesEntity for to initialize the device
        /// </summary>
        public DevicesEntity()
        {
            //for Media
            this.MediaList = new List<MediaEntity>();

            //for page size
            this.PaperSizesList = new List<PaperSizesEntity>();
            // for equipment associated with device
            this.Equipment = new EquipmentEntity();

            //for Deviceembedde entity
            this.DeviceEmbeddedModule = new DeviceEmbeddedModulesEntity();

            // Despite the List suffix, this holds a single print queue entity, not a collection;
            // each new device gets one empty queue with an empty PortHostIPorName.
            this.DevicePrintQueuesList = new DevicePrintQueuesEntity();

            // A fresh catalog entity is created per device, so this property is never null after
            // the default constructor unless reassigned.
            this.PricePRCatalog = new PricePRCatalogEntity();
        }

        /// <summary>
        /// Constructor for DevicesEntity
        /// </summary>
        /// <param name="deviceID">Gets or sets the DeviceID</param>
        /// <param name="name">Gets or sets the Name</param>
        /// <param name="status">Gets or sets the Status</param> 
        /// <param name="deviceServiceType"> gets or sets the device type</param>
        /// <param name="equipmentID">Gets or sets the deviceID</param>
        /// <param name="createDateUtc">Gets or sets the CreateDateUtc</param>
        /// <param name="lastModifiedUtc">Gets or sets the LastModifiedUtc</param>
        /// <param name="notes">Gets or sets the notes</param>
        public DevicesEntity(Guid deviceID, string name, byte status, DeviceServiceType deviceServiceType, Guid equipmentID, DateTime createDateUtc, DateTime lastModifiedUtc, string notes) : this()
        {
            // The this() call runs first, so the child objects and empty lists already exist when
            // these scalar values are assigned.
            DeviceID = deviceID;
            Name = name;
            Status = status;
            DeviceServiceType = deviceServiceType;
            EquipmentID = equipmentID;
            CreateDateUtc = createDateUtc;
            LastModifiedUtc = lastModifiedUtc;
            Notes = notes;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or Sets the DeviceID
        /// </summary>
        public Guid DeviceID { get; set; }

        /// <summary>
        /// Gets or Sets the Name
        /// </summary>
        [Trim]
        public string Name { get; set; }

        /// <summary>
        /// Gets or Sets the Status
        /// </summary>
        public byte Status { get; set; }

        /// <summary>
        /// Gets or Sets the DeviceServiceType
        /// </summary>
        public DeviceServiceType DeviceServiceType { get; set; }

        /// <summary>
        /// Gets or Sets the EquipmentID
        /// </summary>
        public Guid EquipmentID { get; set; }

        /// <summary>
        /// Gets or Sets the CreateDateUtc
        /// </summary>
        public DateTime CreateDateUtc { get; set; }

        /// <summary>
        /// Gets or Sets the LastModifiedUtc
        /// </summary>
        public DateTime LastModifiedUtc { get; set; }

        /// <summary>
        /// Gets or Sets the type for queues
        /// </summary>
        public RemoteQueueType RemoteQueueType { get; set; }

        /// <summary>
        /// Gets or Sets the Notes
        /// </summary>
        [Trim]
        public string Notes { get; set; }

        /// <summary>
        /// Gets or Sets Equipment
        /// </summary>
        public EquipmentEntity Equipment { get; set; }

        /// <summary>
        /// Gets or Sets DeviceEmbeddedModule
        /// </summary>
        public DeviceEmbeddedModulesEntity DeviceEmbeddedModule { get; set; }

        /// <summary>
        /// gets or sets PrintQueueList
        /// </summary>
        public DevicePrintQueuesEntity DevicePrintQueuesList { get; set; }

        /// <summary>
        /// Gets or Sets the Media
        /// </summary>
        public List<MediaEntity> MediaList { get; set; }

        /// <summary>
        /// Gets or Sets PaperSizes
        /// </summary>
        public List<PaperSizesEntity> PaperSizesList { get; set; }

        /// <summary>
        /// Price catalog details for this device, created empty by the default constructor.
        /// </summary>
        public PricePRCatalogEntity PricePRCatalog
        {
            get;
            set;
        }

        /// <summary>
        /// Not initialized by either constructor, so this stays null until set; callers must check
        /// before use.
        /// </summary>
        public DeviceEmbeddedBulkModulesEntity DeviceEmbeddedBulkModule { get; set; }
        #endregion
    }
}
