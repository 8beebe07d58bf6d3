using Abacus.ServiceApi.Helpers;
using DalvoZa.Business.Entity;
using DalvoZa.Business.Entity.AB;
using DalvoZa.Business.Entity.AM;
using DalvoZa.Business.Entity.BI;
using DalvoZa.Business.Entity.CM;
using DalvoZa.Business.Entity.DM;
using DalvoZa.Business.Entity.RQM;
using DalvoZa.Business.Entity.MellaTia;
using DalvoZa.Business.Entity.SM;
using DalvoZa.Business.Entity.TR;
using DalvoZa.Common;
using AbacusSync.Entities;
using Abacus.Cache.Entity;
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace Abacus.ServiceApi.Core
{
    /// <summary>
    /// The calls of the common Abacus web services (cache, settings, pricing, limits, activities, sync,
    /// scan to desk); CommonWebProxy implements it.
    /// </summary>
    public interface ICommonApi
    {
        bool RebuildAllServerCache();
        bool RebuildServerCache(Abacus.Cache.Entity.RebuildCacheRequest rebuildCacheRequest);
        bool UpdatePushedCache(Abacus.Cache.Entity.CacheTransferData cacheTransferData);
        bool NotifyPushedCache(MultipartFormDataContent cacheRequestFormData);
        Abacus.Cache.Entity.CacheTransferData GetPulledCache(CacheRequestFilters cacheRequestFilters);
        Abacus.Cache.Entity.CacheTransferData PullCache(CacheRequestFilters cacheRequestFilters);
        List<GlobalSettingsEntity> GetAllGlobalSettings();
        AccountsEntity GetCurrentAccountInfo();
        AccountsEntity GetCurrentAccountInfoFromCache();
        List<PaperSizesEntity> GetPageSizesFromCache();
        bool ResetPrintingLimits();
        bool RefreshApplicationServiceConfigurations();
        bool ProcessPrintServerMaintenanceJob(TaskAdditionalInfoPREntity prEntity);
        bool ProcessLogForRemoteApplication(RemoteApplicationLogEntity remoteApplicationLogEntity);
        bool ProcessPrintServerCommonMaintenanceCleanUp(CommonMaintenaceCleanUp cleanup);
        bool UploadServerStatistics(ServerStatisticsEntity serverStatistics, string centralServiceUrl);
        List<AccountsEntity> GetAccounts();
        MainServerInitialSyncEntity GetInfoForMainServerInitialSync();
        bool CheckAccountLocationAvailability();
        AccountCompanyCode InsertAccInfoForLocalOnlyMode(Guid staticToken);
        PricingResult ComputeActivityPricing(PricingFilters pricingFilter);
        PricingResult ReCalculateActivityPricing(ReCalculatePricingFilters ReCalculatePricingFilter);
        PricingResult ReCalculateActivityDevicePricing(ReCalculatePricingFilters ReCalculatePricingFilter);
        PricingResult ReCalculateProjectPricing(ReCalculatePricingFilters ReCalculatePricingFilter);
        RuleActionsEntity VerifyUserPrintingLimits(Activity activity);
        RuleActionsEntity VerifyProjectPrintingLimits(Activity activity);
        UserLimits GetUserLimits(Guid userId);
        UserLimitsRunsEntity GetUserLimitsRun(Guid userId);
        UserLimitsRunsEntity SetUserLimitsRun(UserLimitsRunsEntity userLimitsRunToSet);
        ResponseActivityStatus TrackingActivityPostProcess(Activity activity, AdditionalProcessingData additionalProcessingData);
        ResponseActivityStatus AddActivity(Activity activity);
        ResponseActivityStatus CalculatePRPricing(Activity activity);
        ResponseActivityStatus AddActivities(List<Activity> activities, bool isRecoveredMode = false, Guid sessionId = new Guid());
        bool PushDumpComponents(DumpComponantFilters dumpComponantFilters);
        LogDataResponse ProcessLogData(LogSettingsEntity logFilterData);
        bool ProcessDumpData(DumpComponentTypes dumpComponentType);
        void PublishSatelliteServerCache();
        void RebuildMainServerCache();
        bool ApplyGlobalPhaseToAllProject();
        string AddListOfJobStores(List<JobStoreEntity> jobStores);
        ResponseActivityStatus ProcessDevicedBasedTrackingActivity(Activity activity, AdditionalProcessingData additionalProcessingData);
        UsersEntity GetSupportUserDetailsFromCentralServer(string userEmail, string userSecret, Guid staticToken);
        AccountsEntity CheckAccountNameFromCentralServer(string accountName, Guid staticToken);
        bool UpdateCompanyInfo(CompanyUpdateRequest request);
        LicenseResponse GetLicenseInfo(LicenseInfoEntity request);
        MellaTiaResponseEntity RegisterToMellaTiaFromWebManager(MellaTiaRequestEntity entity, Guid staticToken);
        Dictionary<string, string> GetAllApplicationServiceSettings();
        bool ProcessScanToDeskRequest(ScanToDeskFilter ScanFilter);
        bool ProcessScanToDeskRequestInMainServer(ScanToDeskFilter ScanFilter,out bool mainServerNotAvilable);
        bool UpdateScanToDeskWorkflowComplete(ScanToDeskWorkFlowCompleteFilter workflowCompleteFilter);
        bool ProcessMapPrinterRequest(MapPrinterFilter MapFilter);
        bool ProcessRecovery(RecoveryFilter recoveryFilter);
        bool CancelProcessRecovery(RecoveryFilter recoveryFilter);
        RemoteConfigurationResponse GetPrinterInformation(RemoteConfigurationFilter remoteConfigurationRequest);
    }
}
