using DalvoZa.Common;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.DO
{
    /// <summary>
    /// Scan Settings Config Entity
    /// </summary>
    public class ScanSettingsConfigutaionEntity : BaseEntity
    {
        /// <summary>
        /// This field only caches a value. The getter overwrites it on every read, so what the
        /// setter stores is not what a later read returns unless the flags agree.
        /// </summary>
        private int _ScanConfigSettingsValue;
        /// <summary>
        /// is scan setting Enabled
        /// </summary>
        public int ScanConfigSettingsValue
        {
            // The getter rebuilds the value from the six bool flags each time, adding each enabled
            // flag's enum value once. The sum matches a bitwise OR only while the enum values are
            // distinct single bits. For example, with values 1 and 2, enabling both gives 3.
            get
            {
                _ScanConfigSettingsValue = 0;

                if (Scan_Email) _ScanConfigSettingsValue += (int)ScanConfigurationSettings.Scan_Email;
                if (Scan_Network) _ScanConfigSettingsValue += (int)ScanConfigurationSettings.Scan_Network;
                if (Scan_Mellatia) _ScanConfigSettingsValue += (int)ScanConfigurationSettings.Scan_Mellatia;
                if (Scan_Mellatia_Projects) _ScanConfigSettingsValue += (int)ScanConfigurationSettings.Scan_Mellatia_Projects;
                if (Scan_Mellatia_FNA) _ScanConfigSettingsValue += (int)ScanConfigurationSettings.Scan_Mellatia_FNA;
                if (Scan_Desk) _ScanConfigSettingsValue += (int)ScanConfigurationSettings.Scan_Desk;

                return _ScanConfigSettingsValue;
            }
            // The setter decodes each flag with a bit test. Bits that match none of the six flags
            // are lost on the next read, because the getter rebuilds the value from the bools.
            set
            {
                _ScanConfigSettingsValue = value;
                ScanConfigurationSettings scs = (ScanConfigurationSettings)(_ScanConfigSettingsValue);
                Scan_Email = IsScanSetiingsEnabled(scs, ScanConfigurationSettings.Scan_Email);
                Scan_Network = IsScanSetiingsEnabled(scs, ScanConfigurationSettings.Scan_Network);
                Scan_Mellatia = IsScanSetiingsEnabled(scs, ScanConfigurationSettings.Scan_Mellatia);
                Scan_Mellatia_Projects = IsScanSetiingsEnabled(scs, ScanConfigurationSettings.Scan_Mellatia_Projects);
                Scan_Mellatia_FNA = IsScanSetiingsEnabled(scs, ScanConfigurationSettings.Scan_Mellatia_FNA);
                Scan_Desk = IsScanSetiingsEnabled(scs, ScanConfigurationSettings.Scan_Desk);
            }
        }

        /// <summary>
        /// is scan setting E-mail Enabled
        /// </summary>
        public bool Scan_Email { get; set; }

        /// <summary>
        /// is scan setting Network Enabled
        /// </summary>
        public bool Scan_Network { get; set; }

        /// <summary>
        /// is scan setting MellaTia Enabled
        /// </summary>
        public bool Scan_Mellatia { get; set; }

        /// <summary>
        /// is scan setting MellaTia Projects Enabled
        /// </summary>
        public bool Scan_Mellatia_Projects { get; set; }

        /// <summary>
        /// is scan setting MellaTia FNA Enabled
        /// </summary>
        public bool Scan_Mellatia_FNA { get; set; }

        /// <summary>
        /// File name Prefix for Enabled
        /// </summary>
        public string ScannedFilePrefix { get; set; }

        /// <summary>
        /// Whether auto sync user to mellatia is enabled
        /// </summary>
        public bool AutoSyncUserToMellatia { get; set; }

        /// <summary>
        ///is scan setting MellaTia desk Enabled
        /// </summary>
        public bool Scan_Desk { get; set; }

        /// <summary>
        /// Email Attachment Size Limits For Send Scan
        /// </summary>
        public int ScanEmailAttachmentSizeLimits { get; set; }

        /// <summary>
        /// Email Attachment Size Limits Alternate Submission Type For Email
        /// </summary>
        public ScanEmailAttachmentSizeLimitsAlternateSubmissionType ScanEmailAttachmentSizeLimitsAlternateSubmissionType { get; set; }

        /// <summary>
        /// Scan Setting Profile Entity
        /// </summary>
        public List<ScanSettingEntity> ScanSettingsEntity { get; set; }

        /// <summary>
        /// Property to disable Scan to Email button in the Device Scan Popup Window
        /// </summary>
        public bool DisablePopupScanToEmailButton { get; set; }

        /// <summary>
        /// Property to disable Scan to Network button in the Device Scan Popup Window
        /// </summary>
        public bool DisablePopupScanToNetworkButton { get; set; }

        /// <summary>
        /// Property to disable Scan to OneDrive button in the Device Scan Popup Window
        /// </summary>
        public bool DisablePopupScanToOneDriveButton { get; set; }

        /// <summary>
        /// Property to disable Scan to OneDrive button in the Device
        /// </summary>
        public bool DisableDeviceScanToOneDriveButton { get; set; }

        /// <summary>
        /// Returns true only when every bit of Enum is also set in scanSetting. If Enum is zero,
        /// the result is always true.
        /// </summary>
        public static bool IsScanSetiingsEnabled(ScanConfigurationSettings scanSetting,
                                                 ScanConfigurationSettings Enum)
        {
            return ((scanSetting & Enum) == Enum);
        }
    }
}
