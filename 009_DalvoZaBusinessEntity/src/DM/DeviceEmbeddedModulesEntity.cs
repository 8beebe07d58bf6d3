/*
 * Holds the settings for one embedded module on a device: IDs, login credentials, authentication,
 * tracking, display options and timeouts. The long constructor chains to the empty one and copies
 * each argument into its property. Status, BillAtDeskText, DeviceLandPage, HostPort, the three
 * timeouts, ByPassSecret, UICulture, ApplicationServer, InfoText, WarningText, AllowBillAtMyDesk
 * and AuthenticateByCardID are not among its arguments, so they keep their initializers or type
 * defaults until set afterwards.
 */
using DalvoZa.Common;
using System;

namespace DalvoZa.Business.Entity.DM
{
    [Serializable]
    public class DeviceEmbeddedModulesEntity : BaseEntity
    {
        public DeviceEmbeddedModulesEntity()
        {

        }

        /// <summary>
        /// devicePassword comes before deviceUserName; both are strings, so swapped arguments still
        /// compile and silently store each value in the other property.
        /// </summary>
        public DeviceEmbeddedModulesEntity(Guid embeddedID, Guid deviceID, string copyBoxName, string hostMachineName, string devicePassword, string deviceUserName,
                                           CardNavigationModeType cardNavMode,
                                           AuthenticateMode authMode, CopyTrackingType copyType, ValidationOptions validationOption, SortOptions sortOption, DisplayOption filterOption,
                                           Boolean copyTrack, Boolean scanTrack, Boolean faxTrack, Boolean printTrack, Boolean enableProxCard, Boolean cardSelfReg, bool cacheLoginOnDevice
                                           , bool reprintTrack)
            : this()
        {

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
        /// Neither constructor sets this, so it stays true unless changed later;
        /// AuthenticateByCardID below works the same way.
        /// </summary>
        public bool AllowBillAtMyDesk { get; set; } = true;

        public string BillAtDeskText { get; set; }

        public bool AuthenticateByCardID { get; set; } = true;

        /// <summary>
        /// These text settings default to "" rather than null.
        /// </summary>
        public string UICulture { get; set; } = string.Empty;
        
        /// <summary>
        /// NUS Embedded Application Server - URL OR IP
        /// </summary>
        public string ApplicationServer { get; set; } = string.Empty;

        /// <summary>
        /// InfoText to display it as appropriate.
        /// </summary>
        public string InfoText { get; set; } = string.Empty;

        /// <summary>
        /// WarningText to display it as appropriate
        /// </summary>
        public string WarningText { get; set; } = string.Empty;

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

        /// <summary>
        /// The initializer gives true, but the long constructor overwrites this and CardSelfReg
        /// with its arguments; only the empty constructor keeps true.
        /// </summary>
        public Boolean EnableProxCard { get; set; } = true;

        public Boolean CardSelfReg { get; set; } = true;

        public Boolean CacheLoginOnDevice { get; set; }
        /// <summary>
        /// The timeouts are 0 unless set, and the code gives no unit for them.
        /// </summary>
        public int SummaryTimeout { get; set; }
        public int IdleTimeout { get; set; }
        public int OriginalsTimeout { get; set; }
        /// <summary>
        /// A bool here, while Device.ByPassSecret in the XML mapping is a YesNo, so copying between
        /// them needs a conversion.
        /// </summary>
        public bool ByPassSecret { get; set; }
    }
}
