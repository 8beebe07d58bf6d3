using DalvoZa.Common;
using System;
using System.Collections.Generic;

namespace DalvoZa.Business.Entity.DM
{
    /// <summary>
    /// Equipment Groups
    /// </summary>
    [Serializable]
    public class EquipmentGroupsEntity:BaseEntity
    {
        #region Constructor
        /// <summary>
        /// Default constructor EquipmentGroupsEntity
        /// </summary>
        public EquipmentGroupsEntity()
        { }

        /// <summary>
        /// Constructor for EquipmentGroupsEntity
        /// </summary>
        /// <param name="equipmentGroupID"> Gets or Sets the EquipmentGroupID</param>
        /// <param name="name">Gets or Sets the Name</param>
        /// <param name="status">Gets or Sets the Status</param>
        /// <param name="lastModifiedUtc">Gets or Sets the LastModifiedUtc</param>       
        /// <param name="createDateUtc">Gets or Sets the CreateDateUtc</param>
        public EquipmentGroupsEntity(Guid equipmentGroupID, string name, int status,DateTime lastModifiedUtc, DateTime createDateUtc):this()
        {
            // The this() call does nothing here, so the cost option and cost type keep their field
            // defaults of PriceCatalog and Standard.
            EquipmentGroupID = equipmentGroupID;
            Name = name;
            Status = status;          
            LastModifiedUtc = lastModifiedUtc;
            CreateDateUtc = createDateUtc;
        }
        #endregion      

        /// <summary>
        /// Equipment group id
        /// </summary>
        public Guid EquipmentGroupID { get; set; }

        /// <summary>
        /// equipment group name
        /// </summary>
        [Trim]
        public string Name { get; set; }

        /// <summary>
        /// Gets or Sets the billing rate source
        /// </summary>
        EquipmentCostOptions equipmentCostOptions = EquipmentCostOptions.PriceCatalog;
        /// <summary>
        /// Defaults to PriceCatalog until set, matching the equipment default.
        /// </summary>
        public EquipmentCostOptions CostOption
        {
            get
            {
                return equipmentCostOptions; ;
            }
            set
            {
                equipmentCostOptions = value;
            }
        }

        /// <summary>
        /// Defaults to Standard until set.
        /// </summary>
        EquipmentCostTypes equipmentCostType = EquipmentCostTypes.Standard;
        /// <summary>
        /// gets or sets the Equipment Costing type
        /// </summary>
        public EquipmentCostTypes CostType
        {
            get
            {
                return equipmentCostType;
            }
            set
            {
                equipmentCostType = value;
            }
        }

        /// <summary>
        /// Billing rate equipment catalog 
        /// </summary>
        public Guid? PriceCatalogID { get; set; }
   
        /// <summary>
        /// equipment group status
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// Last modified date time in UTC
        /// </summary>
        public DateTime LastModifiedUtc { get; set; }

        /// <summary>
        /// created date time in UTC
        /// </summary>
        public DateTime CreateDateUtc { get; set; }

        /// <summary>
        /// Not set by the constructor, so this stays 0 until assigned.
        /// </summary>
        public short EnablePrintingRules { get; set; }

        /// <summary>
        /// Equipments in the equipment group
        /// </summary>
        public List<EquipmentEntity> Equipments { get; set; }
    }
}
