using System;
using System.Linq;
using DalvoZa.Common;
using DalvoZa.Business.Entity.AM;

namespace DalvoZa.Business.Entity.BM
{
    /// <summary>
    /// Entity class for table dbo.BillingFieldExtendedValues
    /// </summary>
    [Serializable]
    public class BillingFieldExtendedValuesEntity : BaseEntity
    {
        #region Constructors

        /// <summary>
        /// Constructor method
        /// </summary>
        public BillingFieldExtendedValuesEntity()
        {
            //Do nothing
        }

        /// <summary>
        /// Constructor method
        /// </summary>
        public BillingFieldExtendedValuesEntity(Guid fieldValueID, Guid departmentID, Guid locationID, Guid managerUserID, Guid accountManagerUserID, Guid billingTypeID, Guid priceCatalogID, byte projectType, string description, string clientName)
            : this()
        {
            // The ten arguments are copied as given; Status, ChargeType, UnitTable, Organization
            // and the linked entities keep their defaults until set.
            this.FieldValueID = fieldValueID;
            this.DepartmentID = departmentID;
            // LocationID is written here, so it must be a member this class gets from elsewhere,
            // since it is not declared in this file.
            this.LocationID = locationID;
            this.ManagerUserID = managerUserID;
            // The accountManagerUserID argument is stored in AccountManagerID, which has a shorter
            // name than the parameter.
            this.AccountManagerID = accountManagerUserID;
            this.BillingTypeID = billingTypeID;
            this.PriceCatalogID = priceCatalogID;
            // ProjectType is a byte and is stored with no range check.
            this.ProjectType = projectType;
            this.Description = description;
            this.ClientName = clientName;
        }

        #endregion Constructors

        /// <summary>
        /// FieldValueID 
        /// </summary>
        public Guid FieldValueID { get; set; }

        /// <summary>
        /// DepartmentID 
        /// </summary>
        public Guid DepartmentID { get; set; }        

        /// <summary>
        /// ManagerUserID 
        /// </summary>
        public Guid ManagerUserID { get; set; }       

        /// <summary>
        /// AccountManagerUserID 
        /// </summary>
        public Guid AccountManagerID { get; set; }

        /// <summary>
        /// BillingTypeID 
        /// </summary>
        public Guid BillingTypeID { get; set; }

        /// <summary>
        /// PriceCatalogID 
        /// </summary>
        public Guid PriceCatalogID { get; set; } 

        /// <summary>
        /// ProjectType 
        /// </summary>
        public byte ProjectType { get; set; }

        /// <summary>
        /// Status 
        /// </summary>
        public byte Status { get; set; }       

        /// <summary>
        /// Description
        /// </summary>
        [Trim]
        public string Description { get; set; }
        
        /// <summary>
        /// ClientName 
        /// </summary>
        public string ClientName { get; set; }
        /// <summary>
        /// Charge Type
        /// </summary>
        public string ChargeType { get; set; } // V5 Change Requests
        /// <summary>
        /// UnitTable
        /// </summary>
        public string UnitTable { get; set; } // V5 Change Requests
        /// <summary>
        /// Organization
        /// </summary>
        public string Organization { get; set; } // V5 Change Requests
        //holds location entity
        public LocationsEntity Location { get; set; }
        //holds Account entity
        public AccountsEntity Account { get; set; }
        //holds billingtype code entity
        public BillingTypeCodesEntity BillingTypeCode { get; set; }
        //holds Department Entity
        public DepartmentsEntity Department { get; set; }
        //holds Project Manager name
        public string ProjectManagerName { get; set; }
        //holds Account manager name
        public string AccountManagerName { get; set; }
        /// <summary>
        /// FieldValueIdInt Flatten data from BillingFieldValues Table
        /// </summary>
        public long FieldValueIdInt { get; set; } 
    }
}
