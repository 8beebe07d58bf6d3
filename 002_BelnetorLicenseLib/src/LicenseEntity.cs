using System;

namespace Abacus.License.Lib
{
    /// <summary>
    /// What LicenseChecker.GetFullLicenseInfo reports: validity, type, dates, counts and the
    /// feature flags. It travels in the server cache (CacheCommonGroup.LicenseCache).
    /// </summary>
    [Serializable]
    public class LicenseEntity
    {
        public bool IsValidLicense { get; set; }
        public bool IsFreeLicense { get; set; }
        public bool IsTrialLicense { get; set; }
        public bool IsRegularLicense { get; set; }
        public int DeviceCount { get; set; }
        public bool IsDashboardUserLevel { get; set; }
        public bool IsWorkflowDeviceRules { get; set; }
        public bool IsWorkflowPrintRetrieval { get; set; }
        public bool IsWorkflowPrintLimits { get; set; }
        public bool IsdalsaRixSendToARC { get; set; }
        public bool IsdalsaRixFileSharing { get; set; }
        public bool IsPopupDispatch { get; set; }
        public int PopupCount { get; set; }
        public bool IsPopupWebLogin { get; set; }
        public bool IsDeviceDBT { get; set; }
        public bool IsWorkflowPrintValidation { get; set; }
        public bool IsDeviceCopyTracking { get; set; }
        public int SatelliteCount { get; set; }
        public bool IsCopyTrackingAccountCenter { get; set; }
        public bool IsCopyTrackingCanon { get; set; }
        public bool IsCopyTrackingCanonIPF { get; set; }
        public bool IsCopyTrackingHP { get; set; }
        public bool IsCopyTrackingHPWide { get; set; }
        public bool IsCopyTrackingKIP { get; set; }
        public bool IsCopyTrackingKonica { get; set; }
        public bool IsCopyTrackingRicoh { get; set; }
        public bool IsCopyTrackingSharp { get; set; }
        public bool IsCopyTrackingToshiba { get; set; }
        public bool IsCopyTrackingXeroxFUJI { get; set; }
        public bool IsCopyTrackingXeroxJBA { get; set; }
        public bool IsReportsCustom { get; set; }
        public bool IsReportsStandard { get; set; }
        public bool IsSchedulerDataImport { get; set; }
        public bool IsSchedulerDataImportAccountCenter { get; set; }
        public bool IsSchedulerDataImportActiveDirectory { get; set; }
        public bool IsSchedulerDataImportCanonIPF { get; set; }
        public bool IsSchedulerDataImportCiscoCallManager { get; set; }
        public bool IsSchedulerDataImportDeltek { get; set; }
        public bool IsSchedulerDataImportEFIFiery { get; set; }
        public bool IsSchedulerDataImporteQuorumPlot { get; set; }
        public bool IsSchedulerDataImportHPDesignJet { get; set; }
        public bool IsSchedulerDataImportIplot { get; set; }
        public bool IsSchedulerDataImportKIP { get; set; }
        public bool IsSchedulerDataImportKonica { get; set; }
        public bool IsSchedulerDataImportLaserTrack { get; set; }
        public bool IsSchedulerDataImportMetaPrint { get; set; }
        public bool IsSchedulerDataImportReprodesk { get; set; }
        public bool IsSchedulerDataImportXeroxFUJI { get; set; }
        public bool IsSchedulerDataImportXeroxJBA { get; set; }
        public string StartDate { get; set; }
        public string ExpieryDate { get; set; }
        public bool IsRemoteQueueManagement { get; set; }
        public bool IsAnalyticsOnlyLicense { get; set; }
        public bool IsScanToDesk { get; set; }
        public bool IsBillingSet { get; set; }
        public bool IsPopupEUN { get; set; }
        public bool IsMobileAndGuestPrint { get; set; }
        public bool IsMeterAndAnalytics { get; set; }
    }
}
