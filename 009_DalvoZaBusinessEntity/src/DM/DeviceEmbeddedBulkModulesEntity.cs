using DalvoZa.Common;
using System;

namespace DalvoZa.Business.Entity.DM
{
    /// <summary>
    /// Bulk variant of DeviceEmbeddedModulesEntity. It lacks UICulture, ApplicationServer,
    /// InfoText, WarningText and ByPassSecret, and adds the IsEnable* flags.
    /// </summary>
    [Serializable]
    public class DeviceEmbeddedBulkModulesEntity : BaseEntity
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceEmbeddedBulkModulesEntity"/> class.
        /// </summary>
        public DeviceEmbeddedBulkModulesEntity()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceEmbeddedBulkModulesEntity"/> class.
        /// </summary>
        /// <param name="embeddedID">The embedded ID.</param>
        /// <param name="deviceID">The device ID.</param>
        /// <param name="copyBoxName">Name of the copy box.</param>
        /// <param name="hostMachineName">Name of the host machine.</param>
        /// <param name="devicePassword">The device password.</param>
        /// <param name="deviceUserName">Name of the device user.</param>
        /// <param name="cardNavMode">The card nav mode.</param>
        /// <param name="authMode">The authentication mode.</param>
        /// <param name="copyType">Type of the copy.</param>
        /// <param name="validationOption">The validation option.</param>
        /// <param name="sortOption">The sort option.</param>
        /// <param name="filterOption">The filter option.</param>
        /// <param name="copyTrack">if set to <c>true</c> [copy track].</param>
        /// <param name="scanTrack">if set to <c>true</c> [scan track].</param>
        /// <param name="faxTrack">if set to <c>true</c> [fax track].</param>
        /// <param name="printTrack">if set to <c>true</c> [print track].</param>
        /// <param name="enableProxCard">The enable prox card.</param>
        /// <param name="cardSelfReg">The card self reg.</param>
        /// <param name="cacheLoginOnDevice">The cache login on device.</param>
        /// <param name="reprintTrack">The reprint track.</param>
        public DeviceEmbeddedBulkModulesEntity(Guid embeddedID, Guid deviceID, string copyBoxName, string hostMachineName, string devicePassword, string deviceUserName, CardNavigationModeType cardNavMode, AuthenticateMode authMode, CopyTrackingType copyType, ValidationOptions validationOption, SortOptions sortOption, DisplayOption filterOption, Boolean copyTrack, Boolean scanTrack, Boolean faxTrack, Boolean printTrack, Boolean enableProxCard, Boolean cardSelfReg, bool cacheLoginOnDevice, Boolean reprintTrack)
            : this()
        {
            // The constructor does not set Status, HostPort, DeviceLandPage, BillAtDeskText, the
            // timeouts or the IsEnable* flags. They keep their defaults.
            EmbeddedID = embeddedID;
            DeviceID = deviceID;
            CopyBoxName = copyBoxName;
            HostMachineName = hostMachineName;
            DevicePassword = devicePassword;
            DeviceUserName = deviceUserName;
            CardNavMode = cardNavMode;

            AuthMode = authMode;
            CopyType = copyType;

            ValidationOption = validationOption;
            SortOption = sortOption;
            FilterOption = filterOption;

            CopyTrack = copyTrack;
            ScanTrack = scanTrack;
            FaxTrack = faxTrack;
            PrintTrack = printTrack;

            // These two assignments override the true initializers below with the caller's values.
            EnableProxCard = enableProxCard;
            CardSelfReg = cardSelfReg;

            CacheLoginOnDevice = cacheLoginOnDevice;
            RePrintTrack = reprintTrack;
        }
        public Guid EmbeddedID { get; set; }

        public Guid DeviceID { get; set; }

        [Trim]
        public string CopyBoxName { get; set; }

        [Trim]
        public string HostMachineName { get; set; }

        public byte Status { get; set; }

        public AuthenticateMode AuthMode { get; set; }

        public CopyTrackingType CopyType { get; set; }

        public string DeviceUserName { get; set; }

        public string DevicePassword { get; set; }

        /// <summary>
        /// Defaults to true. The constructor leaves it alone, so it stays true unless set
        /// afterwards.
        /// </summary>
        public bool AllowBillAtMyDesk { get; set; } = true;

        public string BillAtDeskText { get; set; }

        public bool AuthenticateByCardID { get; set; } = true;

        public CardNavigationModeType CardNavMode { get; set; }

        public DeviceLandingPageType DeviceLandPage { get; set; }

        public ValidationOptions ValidationOption { get; set; }

        public SortOptions SortOption { get; set; }

        public DisplayOption FilterOption { get; set; }

        public Boolean CopyTrack { get; set; }

        public Boolean ScanTrack { get; set; }

        public Boolean FaxTrack { get; set; }

        public Boolean PrintTrack { get; set; }

        public Boolean RePrintTrack { get; set; }

        public string HostPort { get; set; }

        public Boolean EnableProxCard { get; set; } = true;

        public Boolean CardSelfReg { get; set; } = true;

        public Boolean CacheLoginOnDevice { get; set; }
        public int SummaryTimeout { get; set; }
        public int IdleTimeout { get; set; }
        public int OriginalsTimeout { get; set; }

        /// <summary>
        /// The IsEnable* flags are separate from the values they name. Setting a value does not
        /// turn its flag on.
        /// </summary>
        public bool IsEnableLoginInformation { get; set; }

        public bool IsEnableTrackingOption { get; set; }
        public bool IsEnableDeviceLandPage { get; set; }
        public bool IsEnableUserName { get; set; }
        public bool IsEnablePassword { get; set; }
        public bool IsEnableCopyBoxName { get; set; }
        public bool IsEnableSummaryTimeout { get; set; }
        public bool IsEnableAuthenticateby { get; set; }
        public bool IsEnableValidation { get; set; }
        public bool IsEnableSortOption { get; set; }
        public bool IsEnableFilterOption { get; set; }
        public bool IsEnableIdleTimeOut { get; set; }
        public bool IsEnableOriginalsTimeOut { get; set; }
    }
}
