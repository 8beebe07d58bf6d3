using DalvoZa.Common;
using System;
using System.Collections.Generic;
using DalvoZa.Business.Entity.AB;
using DalvoZa.Business.Entity.AM;
using DalvoZa.Business.Entity.BI;

namespace DalvoZa.Business.Entity.DM
{
    /// <summary>
    /// The equipment entity for bulk updates
    /// </summary>
    [Serializable]
    public class EquipmentBulkEntity : BaseEntity
    {
        #region Variables
        //To Assign Device list info from EquipmentEntity
        public List<DevicesEntity> DeviceList;
        /// <summary>
        /// Left null by the constructors; only DeviceList is created.
        /// </summary>
        public ServiceProvidersEntity ServiceProvider;
        public LocationsEntity Location;
        #endregion
        #region Constructor
        /// <summary>
        /// default constructor for EquipmentBulkEntity for to initialize the equipment
        /// </summary>
        public EquipmentBulkEntity()
            : base()
        {
            // Starts empty so devices can be added without a null check.
            DeviceList = new List<DevicesEntity>();
        }

        /// <summary>
        /// Constructor for EquipmentBulkEntity
        /// </summary>
        /// <param name="equipmentID">Gets or Sets the EquipmentID</param>
        /// <param name="modelID">Gets or sets the modelID</param>
        /// <param name="name">Gets or sets the Name</param>
        /// <param name="serialNumber">Gets or sets the SerialNumber</param>
        /// <param name="equipmentType">gets or sets the type of equipment</param>
        /// <param name="status">Gets or sets the Status</param>
        /// <param name="isManagedDevice">Gets or sets the IsManagedDevice</param>
        /// <param name="locationID">Gets or sets the LocationID</param>
        /// <param name="providerID">Gets or sets the ProviderID</param>
        /// <param name="pRDirectQueueName">Gets or sets the PRDirectQueueName</param>
        /// <param name="printSearchCode">Gets or sets the PrintSearchCode</param>
        /// <param name="latitude">Gets or sets the Latitude</param>
        /// <param name="longitude">Gets or sets the Longitude</param>
        /// <param name="createDateUtc">Gets or sets the CreateDateUtc</param>
        /// <param name="lastModifiedUtc">Gets or sets the LastModifiedUtc</param>
        /// <param name="iPAddress">Gets or sets the IPAddress</param>
        /// <param name="enablePrintingRules">Gets or sets the EnablePrintingRules</param>
        /// <param name="enablePrintRetrieval">Gets or sets the EnablePrintRetrieval</param>
        /// <param name="enablePrintValidation">Gets or sets the EnablePrintValidation</param>
        /// <param name="printerCode">Gets or sets the PrinterCode</param>
        /// <param name="notes">Gets or sets the Notes</param>
        /// <param name="equipmentGroupID">Gets or sets the EquipmentGroupID</param>
        /// <param name="billingName">Gets or sets the BillingName</param>
        /// <param name="firmwareVersion">Gets or sets the FirmwareVersion</param>
        /// <param name="defaultMedia">Gets or sets the DefaultMedia</param>
        /// <param name="costOption">gets or sets the tracking cost option</param>
        /// <param name="priceCatalogID">Gets or sets the priceCatalogID</param>
        /// <param name="pPM">From the catalog</param>
        /// <param name="colors">From the catalog</param>
        /// <param name="flags">From the catalog</param>
        /// <param name="duplex">From the catalog</param>
        /// <param name="feedType">From the catalog</param>
        /// <param name="languageCaps">From the catalog</param>
        /// <param name="formatType">equipment's format type</param>
        /// <param name="canPrint">From the catalog</param>
        /// <param name="canCopy">From the catalog</param>
        /// <param name="canScan">From the catalog</param>
        /// <param name="canFax">From the catalog</param>
        /// <param name="itemCode"> ItemCode From the catalog</param>
        /// <param name="model">From the catalog</param>
        /// <param name="emailID">Gets or sets the EmailID</param>
        /// <param name="isHTTPSecure">To indicate printer HTTP or HTTPS</param>
        /// <param name="isCatagoryRead">To indicate whether the category is read</param>
        public EquipmentBulkEntity(Guid equipmentID, Guid modelID, string name, string serialNumber, EquipmentType equipmentType, byte status, bool isManagedDevice, Guid locationID,
             Guid providerID, string pRDirectQueueName, string printSearchCode, decimal latitude, decimal longitude, DateTime createDateUtc, DateTime lastModifiedUtc, string iPAddress,
             short enablePrintingRules, bool enablePrintRetrieval, short enablePrintValidation, string printerCode, string notes, Guid equipmentGroupID, string billingName, string firmwareVersion, Guid defaultMedia,
             EquipmentCostOptions costOption, Guid priceCatalogID, short pPM, bool colors, long flags, bool duplex, byte feedType, int languageCaps, FormatType formatType, bool canPrint, bool canCopy, bool canScan, bool canFax, string itemCode, string model, string emailID, bool isHTTPSecure, bool isCatagoryRead)
            : this()
        {
            // Nullable Guid properties receive plain Guids here, so Guid.Empty is stored rather
            // than null when no value is meant.
            EquipmentID = equipmentID;
            ModelID = modelID;
            Name = name;
            SerialNumber = serialNumber;
            EquipmentType = equipmentType;
            Status = status;
            IsManagedDevice = isManagedDevice;
            // LocationID comes from BaseEntity, as it is not declared in this class.
            LocationID = locationID;
            ProviderID = providerID;
            PRDirectQueueName = pRDirectQueueName;
            PrintSearchCode = printSearchCode;
            Latitude = latitude;
            Longitude = longitude;
            CreateDateUtc = createDateUtc;
            LastModifiedUtc = lastModifiedUtc;
            IPAddress = iPAddress;
            EnablePrintingRules = enablePrintingRules;
            EnablePrintRetrieval = enablePrintRetrieval;
            EnablePrintValidation = enablePrintValidation;
            PrinterCode = printerCode;
            Notes = notes;
            EquipmentGroupID = equipmentGroupID;
            BillingName = billingName;
            FirmwareVersion = firmwareVersion;
            DefaultMedia = defaultMedia;
            CostOption = costOption;
            PriceCatalogID = priceCatalogID;
            PPM = pPM;
            Colors = colors;
            Flags = flags;
            Duplex = duplex;
            FeedType = feedType;
            LanguageCaps = languageCaps;
            FormatType = formatType;
            CanPrint = canPrint;
            CanCopy = canCopy;
            CanScan = canScan;
            CanFax = canFax;
            ItemCode = itemCode;
            Model = model;
            EmailID = emailID;
            IsHTTPSecure = isHTTPSecure;
            // The IsEnable* flags are not set here and start false; a bulk edit built with this
            // constructor selects no field until they are set.
            IsCatagoryRead = isCatagoryRead;
        }
        #endregion

        #region Entity Properties
        /// <summary>
        /// Gets or Sets the EquipmentID
        /// </summary>
        public Guid EquipmentID { get; set; }

        /// <summary>
        /// Gets or Sets model id of equipment
        /// </summary>
        public Guid? ModelID { get; set; }

        /// <summary>
        /// Model name of equipment from catalog
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// Item code equipment from catalog 
        /// </summary>
        public string ItemCode { get; set; }

        /// <summary>
        /// Gets or Sets the Name
        /// </summary>
        [Trim]
        public string Name { get; set; }

        /// <summary>
        /// Gets or Sets the SerialNumber
        /// </summary>
        [Trim]
        public string SerialNumber { get; set; }

        /// <summary>
        /// gets or sets the type of equipment
        /// </summary>
        public EquipmentType EquipmentType { get; set; }

        /// <summary>
        /// Gets or Sets the Status
        /// </summary>
        public byte Status { get; set; }

        /// <summary>
        /// Gets or Sets the boolean representing whether it is device managed
        /// </summary>
        public bool IsManagedDevice { get; set; }

        /// <summary>
        /// Gets or Sets the ProviderID
        /// </summary>
        public Guid? ProviderID { get; set; }

        /// <summary>
        /// Gets or Sets the PRDirectQueueName
        /// </summary>
        [Trim]
        public string PRDirectQueueName { get; set; }

        /// <summary>
        /// Gets or Sets the PrintSearchCode
        /// </summary>
        [Trim]
        public string PrintSearchCode { get; set; }

        /// <summary>
        /// Gets or Sets the Latitude
        /// </summary>
        public decimal Latitude { get; set; }

        /// <summary>
        /// Gets or Sets the Longitude
        /// </summary>
        public decimal Longitude { get; set; }

        /// <summary>
        /// Gets or Sets the CreateDateUtc
        /// </summary>
        public DateTime CreateDateUtc { get; set; }

        /// <summary>
        /// Gets or Sets the LastModifiedUtc
        /// </summary>
        public DateTime LastModifiedUtc { get; set; }

        /// <summary>
        /// Gets or Sets the IPAddress
        /// </summary>
        [Trim]
        public string IPAddress { get; set; }

        /// <summary>
        /// Gets or Sets the EnablePrintingRules
        /// </summary>
        public short EnablePrintingRules { get; set; }

        /// <summary>
        /// Gets or Sets the EnablePrintRetrieval
        /// </summary>
        public bool EnablePrintRetrieval { get; set; }

        /// <summary>
        /// Gets or Sets the EnablePrintValidation
        /// </summary>
        public short EnablePrintValidation { get; set; }

        /// <summary>
        /// Gets or Sets the PrinterCode
        /// </summary>
        [Trim]
        public string PrinterCode { get; set; }

        /// <summary>
        /// Gets or Sets the Notes
        /// </summary>
        [Trim]
        public string Notes { get; set; }

        /// <summary>
        /// Gets or Sets the equipment group ID
        /// </summary>
        public Guid? EquipmentGroupID { get; set; }

        /// <summary>
        /// Gets or Sets the equipment group name
        /// </summary>
        public string EquipmentGroupName { get; set; } = string.Empty;

        /// <summary>
        /// Gets or Sets the billing name
        /// </summary>
        [Trim]
        public string BillingName { get; set; }

        /// <summary>
        /// Gets or Sets the firmware version
        /// </summary>
        [Trim]
        public string FirmwareVersion { get; set; }

        /// <summary>
        /// Gets or Sets a boolean value to enable PrintCost or not
        /// </summary>
        public bool IsEnablePrintCost { get; set; }

        /// <summary>
        /// Gets or Sets a boolean value to enable Media or not
        /// </summary>
        public bool IsEnableMedia { get; set; }

        /// <summary>
        /// Gets or Sets the default media
        /// </summary>
        public Guid? DefaultMedia { get; set; }


        /// <summary>
        /// Gets or Sets the billing rate source
        /// </summary>
        EquipmentCostOptions equipmentCostOptions = EquipmentCostOptions.PriceCatalog;
        /// <summary>
        /// Defaults to PriceCatalog until set.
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
        /// Gets or Sets media list from device
        /// </summary>
        public List<MediaEntity> MediaList { get; set; }

        /// <summary>
        /// Billing rate equipment group 
        /// </summary>
        public EquipmentGroupsEntity EquipmentGroup { get; set; }

        /// <summary>
        /// Billing rate equipment catalog 
        /// </summary>
        public Guid? PriceCatalogID { get; set; }

        /// <summary>
        /// Pages Per Minute
        /// </summary>
        public short PPM { get; set; }

        /// <summary>
        /// For color device
        /// </summary>
        public bool Colors { get; set; }

        /// <summary>
        /// For rippping supported URIs and patches
        /// </summary>
        public Int64 Flags { get; set; }

        /// <summary>
        /// duplex enabled or not 
        /// </summary>
        public bool Duplex { get; set; }

        /// <summary>
        /// paper feed type as in catalog
        /// </summary>
        public byte FeedType { get; set; }

        /// <summary>
        /// Language caps value
        /// </summary>
        public int LanguageCaps { get; set; }

        /// <summary>
        /// Format type as in catalog , Graphics or Text or any
        /// </summary>
        public FormatType FormatType { get; set; }

        /// <summary>
        /// Can print or not
        /// </summary>
        public bool CanPrint { get; set; }

        /// <summary>
        /// Can copy or not
        /// </summary>
        public bool CanCopy { get; set; }

        /// <summary>
        /// Can scan or not
        /// </summary>
        public bool CanScan { get; set; }

        /// <summary>
        /// Can fax or not
        /// </summary>
        public bool CanFax { get; set; }

        /// <summary>
        /// Gets or Sets the Default billing details for device under this equipment. This is not actual mapping.Used when Geofencing is enabled.
        /// </summary>
        public DefaultBillingEntity DefaultBilling { get; set; }
        ///<summary>
        /// for the Track Silently configuration
        /// </summary>
        public bool TrackSilently { set; get; }

        /// <summary>
        /// Null when no manufacturer is recorded.
        /// </summary>
        public Nullable<int> ManufacturerID { get; set; }
        /// <summary>
        /// for Applying pre print rules(2)
        /// </summary>
        public List<RulesEntity> ApplyPrePrintRuleList { get; set; }

        /// <summary>
        /// Flag for whether a change of pre-print rules should be applied.
        /// </summary>
        public bool IsRuleApplyChange { get; set; }

        /// <summary>
        /// Session identifier; Guid.Empty unless set.
        /// </summary>
        public System.Guid SessionID { get; set; }
        /// <summary>
        /// for ignore equipment from monthly usage report
        /// </summary>
        public bool IsIgnoreEquipment { get; set; }
        /// <summary>
        /// Double Count (If equipment is copier, job is printed usinng printer, not through copier processor)
        /// </summary>
        public bool IsDoubleCount { get; set; }
        /// <summary>
        /// Meter read settings carried for the bulk edit.
        /// </summary>
        public bool IsFMAuditMeterRead { get; set; }
        public EquipmentMeterReadMethods EquipmentMeterReadMethod { get; set; }
        public string NickName { get; set; }
        public string EmailID { get; set; }
        public bool BWOnly { get; set; }
        public double? GMTDiff { get; set; }
        /// <summary>
        /// Optional SNMP settings ID for the bulk edit; null when none is chosen.
        /// </summary>
        public System.Guid? EquipmentBulkSNMPSettingID { get; set; }
        public bool IsHTTPSecure { get; set; }
        public bool IsCatagoryRead { get; set; }
        /// <summary>
        /// Each IsEnable* flag marks whether the matching field takes part in the bulk update; all
        /// start false.
        /// </summary>
        public bool IsEnableManufecture { get; set; }
        public bool IsEnableFormat { get; set; }
        public bool IsEnableMeterRead { get; set; }
        public bool IsEnableModel { get; set; }
        public bool IsEnablePrinterCode { get; set; }
        public bool IsEnableLocation { get; set; }
        public bool IsEnableDvGroup { get; set; }
        public bool IsEnableProvider { get; set; }
        public bool IsEnableDoubleCount { get; set; }
        public bool IsEnableFMAuditMeterRead { get; set; }
        public bool IsEnableBWOnly { get; set; }
        public bool IsEnableHTTPSecure { get; set; }
        public bool IsEnableCatagoryRead { get; set; }
        public bool IsEnableTimeZone { get; set; }
        public bool IsEnablePrePrintRule { get; set; }
        public bool IsEnableFieryPS { get; set; }
        public bool IsEnableTrackSilently { get; set; }
        /// <summary>
        /// Pairs with EquipmentBulkSNMPSettingID.
        /// </summary>
        public bool IsEnableSNMPSetting { get; set; }

        #endregion
    }
}
