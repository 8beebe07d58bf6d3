/*
 * Forwards cache, settings, account, pricing, printing-limit, activity, dump, scan and recovery
 * requests to remote HTTP routes, one method per route, and hands each reply back to the caller.
 * Every call reads the ApiFilter given to the constructor for its base address and account string,
 * and many methods also attach that same filter to a request object before posting. Calls go
 * through ApiProxyHandler or ApiSyncHandler; the sync calls pass a static token string or null as
 * an extra argument. Most methods that get a string reply turn a non-empty one into a bool with
 * AsBool and return false for an empty or null one. Exceptions reach the caller everywhere except
 * UploadServerStatistics and ProcessScanToDeskRequestInMainServer, which turn failures into false.
 * Several methods write into objects the caller passes in.
 */
using Abacus.ServiceApi.Core;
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

namespace Abacus.ServiceApi.Web.Proxy
{
    public class CommonWebProxy : ICommonApi
    {
        /// <summary>
        /// This is the only state the methods share. BaseUrl gives the host for most calls, and
        /// AccountIDStr is passed on every handler call. AccountID, LocationID and LocationIDStr
        /// fill request objects. It is set once in the constructor and never reassigned in this
        /// class.
        /// </summary>
        private ApiFilter apiFilter;

        public CommonWebProxy(ApiFilter apiFilterReq)
        {
            apiFilter = apiFilterReq;
        }
        /// <summary>
        /// Sends a fresh CacheRequestFilters that carries only the shared filter, so no rebuild
        /// details go with it. An empty or null reply yields false; otherwise AsBool decides the
        /// result. The catch rethrows unchanged, so handler exceptions reach the caller with their
        /// stack intact.
        /// </summary>
        public bool RebuildAllServerCache()
        {
            try
            {
                bool status = false;
                CacheRequestFilters cacheRequestFilter = new CacheRequestFilters();
                cacheRequestFilter.ApiFilterRequest = apiFilter;
                string result = ApiProxyHandler.PostDeflatedObjectAsync<CacheRequestFilters, string>(apiFilter.BaseUrl, "api/Common/RebuildAllServerCache", cacheRequestFilter, apiFilter.AccountIDStr);
                if (!string.IsNullOrEmpty(result))
                {
                    status = result.AsBool();
                }

                return status;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Follows the same reply handling as RebuildAllServerCache. The difference is that the
        /// filter is first built from the caller's rebuild request and then gets the shared filter,
        /// so the posted object carries both.
        /// </summary>
        public bool RebuildServerCache(Abacus.Cache.Entity.RebuildCacheRequest rebuildCacheRequest)
        {
            try
            {
                bool status = false;
                CacheRequestFilters cacheRequestFilter = new CacheRequestFilters(rebuildCacheRequest);
                cacheRequestFilter.ApiFilterRequest = apiFilter;
                string result = ApiProxyHandler.PostDeflatedObjectAsync<CacheRequestFilters, string>(apiFilter.BaseUrl, "api/Common/RebuildServerCache", cacheRequestFilter, apiFilter.AccountIDStr);
                if (!string.IsNullOrEmpty(result))
                {
                    status = result.AsBool();
                }

                return status;
            }
            catch
            {
                throw;
            }
        }

        public bool UpdatePushedCache(Abacus.Cache.Entity.CacheTransferData cacheTransferData)
        {
            try
            {
                bool status = false;
                // Returns false without any network call when the transfer data or its
                // RebuildCacheRequest is null, because every later line dereferences that request.
                if (cacheTransferData == null || (cacheTransferData != null && cacheTransferData.RebuildCacheRequest == null))
                {
                    return status;
                }
                CacheRequestFilters cacheRequestFilter = new CacheRequestFilters(cacheTransferData.RebuildCacheRequest);
                cacheRequestFilter.ApiFilterRequest = apiFilter;

                // These writes change the caller's RebuildCacheRequest in place. They stamp it
                // with the proxy's account and location whatever it held before, and the caller
                // still sees those values after the call.
                cacheTransferData.RebuildCacheRequest.AccountID = apiFilter.AccountID;
                cacheTransferData.RebuildCacheRequest.LocationID = apiFilter.LocationID;
                cacheRequestFilter.RebuildCacheRequest = cacheTransferData.RebuildCacheRequest;

                // Compression runs after the stamping above, so CacheTransferDataResponse is built
                // from the already stamped transfer data. Moving this line above the assignments
                // would compress the data before the account and location are overwritten.
                byte[] responseByteCache = DeflateHandler.ConvertToCompressedByte(cacheTransferData);

                cacheRequestFilter.CacheTransferDataResponse = responseByteCache;
                string result = ApiProxyHandler.PostDeflatedObjectAsync<CacheRequestFilters, string>(apiFilter.BaseUrl, "api/Common/UpdatePushedCache", cacheRequestFilter, apiFilter.AccountIDStr);
                if (!string.IsNullOrEmpty(result))
                {
                    status = result.AsBool();
                }

                return status;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Posts caller-built multipart form data through PostFormDataAsync to the
        /// UpdatePushedCacheEX route. The shared filter supplies only the base URL and account
        /// string, not a form part, so anything else the route needs must already be in the form.
        /// </summary>
        public bool NotifyPushedCache(MultipartFormDataContent cacheRequestFormData)
        {
            bool status = false;
            try
            {
                string result = ApiProxyHandler.PostFormDataAsync<string>(apiFilter.BaseUrl, "api/Common/UpdatePushedCacheEX", cacheRequestFormData, apiFilter.AccountIDStr);
                if (!string.IsNullOrEmpty(result))
                {
                    status = result.AsBool();
                }

                return status;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Posts the caller's filters unchanged. Unlike the rebuild methods, the shared filter is
        /// not attached here, so the caller owns every field that is sent.
        /// </summary>
        public Abacus.Cache.Entity.CacheTransferData GetPulledCache(CacheRequestFilters cacheRequestFilters)
        {
            try
            {
                return ApiProxyHandler.PostDeflatedObjectAsync<CacheRequestFilters, Abacus.Cache.Entity.CacheTransferData>(apiFilter.BaseUrl, "api/Common/GetPulledCache", cacheRequestFilters, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Has the same shape as GetPulledCache but uses the PullCache route. The deserialized
        /// CacheTransferData is returned exactly as the handler gives it.
        /// </summary>
        public Abacus.Cache.Entity.CacheTransferData PullCache(CacheRequestFilters cacheRequestFilters)
        {
            try
            {
                return ApiProxyHandler.PostDeflatedObjectAsync<CacheRequestFilters, Abacus.Cache.Entity.CacheTransferData>(apiFilter.BaseUrl, "api/Common/PullCache", cacheRequestFilters, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// The shared filter itself is the request body, here and in the other parameterless
        /// getters further down.
        /// </summary>
        public List<GlobalSettingsEntity> GetAllGlobalSettings()
        {
            try
            {
                return ApiProxyHandler.PostDeflatedObjectAsync<ApiFilter, List<GlobalSettingsEntity>>(apiFilter.BaseUrl, "api/Common/GetAllGlobalSettings", apiFilter, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Uses the api/Init route family instead of api/Common. GetCurrentAccountInfoFromCache
        /// below differs only in its route.
        /// </summary>
        public AccountsEntity GetCurrentAccountInfo()
        {
            try
            {
                return ApiProxyHandler.PostDeflatedObjectAsync<ApiFilter, AccountsEntity>(apiFilter.BaseUrl, "api/Init/GetCurrentAccountInfo", apiFilter, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }
        public AccountsEntity GetCurrentAccountInfoFromCache()
        {
            try
            {
                return ApiProxyHandler.PostDeflatedObjectAsync<ApiFilter, AccountsEntity>(apiFilter.BaseUrl, "api/Init/GetCurrentAccountInfoFromCache", apiFilter, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Posts to the GetPageSizes route with the shared filter as body and returns the list as
        /// the handler produces it.
        /// </summary>
        public List<PaperSizesEntity> GetPageSizesFromCache()
        {
            try
            {
                return ApiProxyHandler.PostDeflatedObjectAsync<ApiFilter, List<PaperSizesEntity>>(apiFilter.BaseUrl, "api/Common/GetPageSizes", apiFilter, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Status is declared before the try and stays false unless a non-empty reply is converted
        /// by AsBool. RefreshApplicationServiceConfigurations below handles its reply the same way.
        /// </summary>
        public bool ResetPrintingLimits()
        {
            bool status = false;
            try
            {
                string result = ApiProxyHandler.PostDeflatedObjectAsync<ApiFilter, string>(apiFilter.BaseUrl, "api/Common/ResetPrintingLimits", apiFilter, apiFilter.AccountIDStr);
                if (!string.IsNullOrEmpty(result))
                {
                    status = result.AsBool();
                }

                return status;
            }
            catch
            {
                throw;
            }
        }
        public bool RefreshApplicationServiceConfigurations()
        {
            bool status = false;
            try
            {
                string result = ApiProxyHandler.PostDeflatedObjectAsync<ApiFilter, string>(apiFilter.BaseUrl, "api/Common/RefreshApplicationServiceConfigurations", apiFilter, apiFilter.AccountIDStr);
                if (!string.IsNullOrEmpty(result))
                {
                    status = result.AsBool();
                }

                return status;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// The body is the caller's entity rather than the shared filter, so account context
        /// reaches the server only through the AccountIDStr argument.
        /// ProcessLogForRemoteApplication below follows the same pattern.
        /// </summary>
        public bool ProcessPrintServerMaintenanceJob(TaskAdditionalInfoPREntity prEntity)
        {
            bool status = false;
            try
            {
                string result = ApiProxyHandler.PostDeflatedObjectAsync<TaskAdditionalInfoPREntity, string>(apiFilter.BaseUrl, "api/Common/ProcessPrintServerMaintenanceJob", prEntity, apiFilter.AccountIDStr);
                if (!string.IsNullOrEmpty(result))
                {
                    status = result.AsBool();
                }

                return status;
            }
            catch
            {
                throw;
            }
        }
        public bool ProcessLogForRemoteApplication(RemoteApplicationLogEntity remoteApplicationLogEntity)
        {
            bool status = false;
            try
            {
                string result = ApiProxyHandler.PostDeflatedObjectAsync<RemoteApplicationLogEntity, string>(apiFilter.BaseUrl, "api/Common/ProcessLogForRemoteApplication", remoteApplicationLogEntity, apiFilter.AccountIDStr);
                if (!string.IsNullOrEmpty(result))
                {
                    status = result.AsBool();
                }

                return status;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This route sits under api/DS instead of api/Common. The body is the caller's cleanup
        /// object, with no shared filter attached.
        /// </summary>
        public bool ProcessPrintServerCommonMaintenanceCleanUp(CommonMaintenaceCleanUp cleanup)
        {
            bool status = false;
            try
            {
                string result = ApiProxyHandler.PostDeflatedObjectAsync<CommonMaintenaceCleanUp, string>(apiFilter.BaseUrl, "api/DS/ProcessPrintServerCommonMaintenanceCleanUp", cleanup, apiFilter.AccountIDStr);
                if (!string.IsNullOrEmpty(result))
                {
                    status = result.AsBool();
                }

                return status;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Targets centralServiceUrl instead of apiFilter.BaseUrl and goes through ApiSyncHandler
        /// with null as the final argument.
        /// </summary>
        public bool UploadServerStatistics(ServerStatisticsEntity serverStatistics, string centralServiceUrl)
        {
            bool status = false;
            try
            {
                string result = ApiSyncHandler.PostDeflatedObjectAsync<ServerStatisticsEntity, string>(centralServiceUrl, "api/init/UploadServerStatistics", serverStatistics, apiFilter.AccountIDStr, null);
                // String.Contains compares ordinally and is case-sensitive. A reply that lacks the
                // exact text Success, for example one with only lowercase success, leaves status
                // false. Only a reply containing Success is passed on to AsBool.
                if (!string.IsNullOrEmpty(result) && result.Contains("Success"))
                {
                    status = result.AsBool();
                }
                return status;
            }
            catch (Exception)
            {
                // Every exception becomes false here, including a failed connection. Callers
                // therefore cannot tell a transport failure from a rejected upload.
                return false;
            }
        }
        public List<AccountsEntity> GetAccounts()
        {
            try
            {
                return ApiProxyHandler.PostDeflatedObjectAsync<ApiFilter, List<AccountsEntity>>(apiFilter.BaseUrl, "api/Common/GetAccounts", apiFilter, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }
        public MainServerInitialSyncEntity GetInfoForMainServerInitialSync()
        {
            try
            {
                // AccountID is copied directly, but LocationID comes from converting LocationIDStr
                // with AsGuid rather than from apiFilter.LocationID.
                // CheckAccountLocationAvailability below builds its filter the same way.
                SyncProcessFilter syncProcessFilter = new SyncProcessFilter();
                syncProcessFilter.AccountID = apiFilter.AccountID;
                syncProcessFilter.LocationID = apiFilter.LocationIDStr.AsGuid();

                // The final null argument takes the place of the static token string that the
                // token-based sync methods further down pass.
                return ApiSyncHandler.PostDeflatedObjectAsync<SyncProcessFilter, MainServerInitialSyncEntity>(apiFilter.BaseUrl, "api/SyncCommon/GetInfoForMainServerInitialSync", syncProcessFilter, apiFilter.AccountIDStr, null);
            }
            catch
            {
                throw;
            }
        }
        public bool CheckAccountLocationAvailability()
        {
            try
            {
                SyncProcessFilter syncProcessFilter = new SyncProcessFilter();
                syncProcessFilter.AccountID = apiFilter.AccountID;
                syncProcessFilter.LocationID = apiFilter.LocationIDStr.AsGuid();

                // The handler's bool is returned straight away. No empty-reply guard is needed
                // because no string is parsed.
                return ApiSyncHandler.PostDeflatedObjectAsync<SyncProcessFilter, bool>(apiFilter.BaseUrl, "api/SyncCommon/CheckAccountLocationAvailability", syncProcessFilter, apiFilter.AccountIDStr, null);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// When no exception occurs, a new AccountCompanyCode is always returned. For an empty or
        /// null reply its fields stay as the constructor left them. For any other reply, status is
        /// true and CompanyCode holds the raw reply text, unparsed.
        /// </summary>
        public AccountCompanyCode InsertAccInfoForLocalOnlyMode(Guid staticToken)
        {
            AccountCompanyCode status = new AccountCompanyCode();
            try
            {
                // Posts the shared filter through PostObjectJsonAsyncString. The static token goes
                // as staticToken converted by AsString with an empty-string fallback.
                string result = ApiSyncHandler.PostObjectJsonAsyncString(apiFilter.BaseUrl, "api/SyncCommon/InsertAccInfoForLocalOnlyMode", apiFilter, apiFilter.AccountIDStr, staticToken.AsString(""));
                if (!string.IsNullOrEmpty(result))
                {
                    status.status = true;
                    status.CompanyCode = result;
                }

                return status;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// The pricing methods post the caller's filters as given and return the handler's
        /// PricingResult unchanged.
        /// </summary>
        public PricingResult ComputeActivityPricing(PricingFilters pricingFilter)
        {
            try
            {
                return ApiProxyHandler.PostDeflatedObjectAsync<PricingFilters, PricingResult>(apiFilter.BaseUrl, "api/Common/ComputeActivityPricing", pricingFilter, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }
        public PricingResult ReCalculateActivityPricing(ReCalculatePricingFilters ReCalculatePricingFilter)
        {
            try
            {
                return ApiProxyHandler.PostDeflatedObjectAsync<ReCalculatePricingFilters, PricingResult>(apiFilter.BaseUrl, "api/Common/ReCalculateActivityPricing", ReCalculatePricingFilter, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        public PricingResult ReCalculateActivityDevicePricing(ReCalculatePricingFilters ReCalculatePricingFilter)
        {
            try
            {
                return ApiProxyHandler.PostDeflatedObjectAsync<ReCalculatePricingFilters, PricingResult>(apiFilter.BaseUrl, "api/Common/ReCalculateActivityDevicePricing", ReCalculatePricingFilter, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The route is ReCalculateActivityProjectPricing, not one named after this method. It uses
        /// the same ReCalculatePricingFilters type as the two recalculation methods above.
        /// </summary>
        public PricingResult ReCalculateProjectPricing(ReCalculatePricingFilters ReCalculatePricingFilter)
        {
            try
            {
                return ApiProxyHandler.PostDeflatedObjectAsync<ReCalculatePricingFilters, PricingResult>(apiFilter.BaseUrl, "api/Common/ReCalculateActivityProjectPricing", ReCalculatePricingFilter, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// The user and project limit checks build identical PrintingLimitsFilters from the shared
        /// filter and the activity, so only the route tells them apart.
        /// </summary>
        public RuleActionsEntity VerifyUserPrintingLimits(Activity activity)
        {
            try
            {
                PrintingLimitsFilters printingLimitsFilter = new PrintingLimitsFilters();
                printingLimitsFilter.ApiFilterRequest = apiFilter;
                printingLimitsFilter.Activity = activity;

                return ApiProxyHandler.PostDeflatedObjectAsync<PrintingLimitsFilters, RuleActionsEntity>(apiFilter.BaseUrl, "api/Common/VerifyUserPrintingLimits", printingLimitsFilter, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }
        public RuleActionsEntity VerifyProjectPrintingLimits(Activity activity)
        {
            try
            {
                PrintingLimitsFilters printingLimitsFilter = new PrintingLimitsFilters();
                printingLimitsFilter.ApiFilterRequest = apiFilter;
                printingLimitsFilter.Activity = activity;

                return ApiProxyHandler.PostDeflatedObjectAsync<PrintingLimitsFilters, RuleActionsEntity>(apiFilter.BaseUrl, "api/Common/VerifyProjectPrintingLimits", printingLimitsFilter, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Only UserId is set on the limits filter, and Activity and UserLimitsRun stay as
        /// constructed. GetUserLimitsRun below builds the same filter for a different route.
        /// </summary>
        public UserLimits GetUserLimits(Guid userId)
        {
            try
            {
                PrintingLimitsFilters printingLimitsFilter = new PrintingLimitsFilters();
                printingLimitsFilter.ApiFilterRequest = apiFilter;
                printingLimitsFilter.UserId = userId;

                return ApiProxyHandler.PostDeflatedObjectAsync<PrintingLimitsFilters, UserLimits>(apiFilter.BaseUrl, "api/Common/GetUserLimits", printingLimitsFilter, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }
        public UserLimitsRunsEntity GetUserLimitsRun(Guid userId)
        {
            try
            {
                PrintingLimitsFilters printingLimitsFilter = new PrintingLimitsFilters();
                printingLimitsFilter.ApiFilterRequest = apiFilter;
                printingLimitsFilter.UserId = userId;

                return ApiProxyHandler.PostDeflatedObjectAsync<PrintingLimitsFilters, UserLimitsRunsEntity>(apiFilter.BaseUrl, "api/Common/GetUserLimitsRun", printingLimitsFilter, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// The run to store travels in UserLimitsRun. The method returns the entity the handler
        /// sends back, not the argument.
        /// </summary>
        public UserLimitsRunsEntity SetUserLimitsRun(UserLimitsRunsEntity userLimitsRunToSet)
        {
            try
            {
                PrintingLimitsFilters printingLimitsFilter = new PrintingLimitsFilters();
                printingLimitsFilter.ApiFilterRequest = apiFilter;
                printingLimitsFilter.UserLimitsRun = userLimitsRunToSet;

                return ApiProxyHandler.PostDeflatedObjectAsync<PrintingLimitsFilters, UserLimitsRunsEntity>(apiFilter.BaseUrl, "api/Common/SetUserLimitsRun", printingLimitsFilter, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }
        public ResponseActivityStatus TrackingActivityPostProcess(Activity activity, AdditionalProcessingData additionalProcessingData)
        {
            try
            {
                ActivityFilters activityFilter = new ActivityFilters();
                activityFilter.ApiFilterRequest = apiFilter;
                activityFilter.Activity = activity;
                // This null check runs on a brand-new filter and is then followed by assigning the
                // caller's value. The data sent is therefore exactly additionalProcessingData,
                // including when it is null.
                if (activityFilter.AdditionalProcessingData == null)
                    activityFilter.AdditionalProcessingData = new AdditionalProcessingData();
                activityFilter.AdditionalProcessingData = additionalProcessingData;


                return ApiProxyHandler.PostDeflatedObjectAsync<ActivityFilters, ResponseActivityStatus>(apiFilter.BaseUrl, "api/Common/TrackingActivityPostProcess", activityFilter, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }
        public ResponseActivityStatus AddActivity(Activity activity)
        {
            try
            {
                ActivityFilters activityFilter = new ActivityFilters();
                activityFilter.ApiFilterRequest = apiFilter;
                activityFilter.Activity = activity;
                // Makes sure the posted filter carries an AdditionalProcessingData instance
                // instead of null, even though this method takes none.
                if (activityFilter.AdditionalProcessingData == null)
                    activityFilter.AdditionalProcessingData = new AdditionalProcessingData();

                return ApiProxyHandler.PostDeflatedObjectAsync<ActivityFilters, ResponseActivityStatus>(apiFilter.BaseUrl, "api/Common/AddActivity", activityFilter, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Sends the same request shape as AddActivity, but to the CalculatePRPricing route.
        /// </summary>
        public ResponseActivityStatus CalculatePRPricing(Activity activity)
        {
            try
            {
                ActivityFilters activityFilter = new ActivityFilters();
                activityFilter.ApiFilterRequest = apiFilter;
                activityFilter.Activity = activity;
                if (activityFilter.AdditionalProcessingData == null)
                    activityFilter.AdditionalProcessingData = new AdditionalProcessingData();

                return ApiProxyHandler.PostDeflatedObjectAsync<ActivityFilters, ResponseActivityStatus>(apiFilter.BaseUrl, "api/Common/CalculatePRPricing", activityFilter, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// sessionId defaults to new Guid(), which is Guid.Empty, and that value becomes
        /// RunJobSessionID when the caller omits it.
        /// </summary>
        public ResponseActivityStatus AddActivities(List<Activity> activities, bool isRecoveredMode = false, Guid sessionId = new Guid())
        {
            try
            {
                ActivityFilters activityFilter = new ActivityFilters();
                activityFilter.ApiFilterRequest = apiFilter;
                // Activities is only given an empty ActivityList if null. The activities
                // themselves travel in ActivityChannelInfo below.
                if (activityFilter.Activities == null)
                    activityFilter.Activities = new ActivityList();

                activityFilter.ActivityChannelInfo = new ActivityChannel();
                activityFilter.ActivityChannelInfo.ActivityList = new ActivityList();
                activityFilter.ActivityChannelInfo.ActivityList.ActList = new List<Activity>();
                // This replaces the list created on the line above with the caller's list
                // reference, so a null activities argument is sent as a null ActList.
                activityFilter.ActivityChannelInfo.ActivityList.ActList = activities;
                activityFilter.ActivityChannelInfo.isRecoveryMode = isRecoveredMode;
                activityFilter.ActivityChannelInfo.RunJobSessionID = sessionId;

                if (activityFilter.AdditionalProcessingData == null)
                    activityFilter.AdditionalProcessingData = new AdditionalProcessingData();

                return ApiProxyHandler.PostDeflatedObjectAsync<ActivityFilters, ResponseActivityStatus>(apiFilter.BaseUrl, "api/Common/AddActivities", activityFilter, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Posts a caller-built DumpComponantFilters unchanged to ProcessDumpComponents.
        /// ProcessDumpData below posts to the same route but builds the filter itself.
        /// </summary>
        public bool PushDumpComponents(DumpComponantFilters dumpComponantFilters)
        {
            try
            {
                return ApiProxyHandler.PostDeflatedObjectAsync<DumpComponantFilters, bool>(apiFilter.BaseUrl, "api/Common/ProcessDumpComponents", dumpComponantFilters, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }
        public LogDataResponse ProcessLogData(LogSettingsEntity logFilterData)
        {
            try
            {
                // Wraps the caller's log settings as LogDataRequest next to the shared filter.
                LogDataFilter logDataFilter = new LogDataFilter();
                logDataFilter.ApiFilterRequest = apiFilter;
                logDataFilter.LogDataRequest = logFilterData;
                return ApiProxyHandler.PostDeflatedObjectAsync<LogDataFilter, LogDataResponse>(apiFilter.BaseUrl, "api/Common/ProcessLogData", logDataFilter, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Builds the filter from the shared ApiFilter and the single dump type, then returns the
        /// handler's bool.
        /// </summary>
        public bool ProcessDumpData(DumpComponentTypes dumpComponentType)
        {
            try
            {
                DumpComponantFilters dumpComponantFilters = new DumpComponantFilters();
                dumpComponantFilters.ApiFilterRequest = apiFilter;
                dumpComponantFilters.DumpComponantTypes = dumpComponentType;
                return ApiProxyHandler.PostDeflatedObjectAsync<DumpComponantFilters, bool>(apiFilter.BaseUrl, "api/Common/ProcessDumpComponents", dumpComponantFilters, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }

        }


        /// <summary>
        /// The string reply is discarded, so callers learn nothing from it; only an exception
        /// reaches them.
        /// </summary>
        public void PublishSatelliteServerCache()
        {
            try
            {
                ApiProxyHandler.PostDeflatedObjectAsync<ApiFilter, string>(apiFilter.BaseUrl, "api/Common/InitiatePullCacheFromMainServer", apiFilter, apiFilter.AccountIDStr);

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Also discards the reply. The route is ValidateAndStartRebuildServerCache, which does not
        /// match the method name.
        /// </summary>
        public void RebuildMainServerCache()
        {
            try
            {
                ApiProxyHandler.PostDeflatedObjectAsync<ApiFilter, string>(apiFilter.BaseUrl, "api/Common/ValidateAndStartRebuildServerCache", apiFilter, apiFilter.AccountIDStr);

            }
            catch
            {
                throw;
            }
        }

        public bool ApplyGlobalPhaseToAllProject()
        {
            try
            {
                // Passes null as the form content, so no form parts are supplied. The bool comes
                // straight from the handler.
                return ApiProxyHandler.PostFormDataAsync<bool>(apiFilter.BaseUrl, "api/Common/AddGlobalPhase", null, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        public string AddListOfJobStores(List<JobStoreEntity> jobStores)
        {
            try
            {
                JobStoreFilters jobStoreFilter = new JobStoreFilters();
                jobStoreFilter.ApiFilterRequest = apiFilter;
                if (jobStoreFilter.JobStores == null)
                    jobStoreFilter.JobStores = new List<JobStoreEntity>();
                // The empty list made just above is replaced by the caller's list, so jobStores is
                // sent as given, including when it is null. The raw string reply is returned
                // without AsBool.
                jobStoreFilter.JobStores = jobStores;

                return ApiProxyHandler.PostDeflatedObjectAsync<JobStoreFilters, string>(apiFilter.BaseUrl, "api/Common/AddJobStoreList", jobStoreFilter, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Unlike TrackingActivityPostProcess, no default object is created here. The caller's
        /// AdditionalProcessingData is assigned directly.
        /// </summary>
        public ResponseActivityStatus ProcessDevicedBasedTrackingActivity(Activity activity, AdditionalProcessingData additionalProcessingData)
        {
            try
            {
                ActivityFilters activityFilter = new ActivityFilters();
                activityFilter.ApiFilterRequest = apiFilter;
                activityFilter.Activity = activity;
                activityFilter.AdditionalProcessingData = additionalProcessingData;

                return ApiProxyHandler.PostDeflatedObjectAsync<ActivityFilters, ResponseActivityStatus>(apiFilter.BaseUrl, "api/Common/ProcessDevicedBasedTrackingActivity", activityFilter, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Both values are trimmed before Encript, so a null email or secret throws
        /// NullReferenceException from Trim before any request is made. The static token goes
        /// through AsString with an empty-string fallback.
        /// </summary>
        public UsersEntity GetSupportUserDetailsFromCentralServer(string userEmail, string userSecret, Guid staticToken)
        {
            try
            {
                SyncSupportUserFilter syncProcessFilter = new SyncSupportUserFilter();
                syncProcessFilter.UserEmail = userEmail.Trim().Encript();
                syncProcessFilter.UserSecret = userSecret.Trim().Encript();

                return ApiSyncHandler.PostDeflatedObjectAsync<SyncSupportUserFilter, UsersEntity>(apiFilter.BaseUrl, "api/SyncCommon/GetSupportUserDetailsFromCentralServer",
                    syncProcessFilter, apiFilter.AccountIDStr, staticToken.AsString(""));
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Applies the same trimming rule to accountName. The filter here sets only AccountName,
        /// not AccountID or LocationID.
        /// </summary>
        public AccountsEntity CheckAccountNameFromCentralServer(string accountName, Guid staticToken)
        {
            try
            {
                SyncProcessFilter syncProcessFilter = new SyncProcessFilter();
                syncProcessFilter.AccountName = accountName.Trim().Encript();

                return ApiSyncHandler.PostDeflatedObjectAsync<SyncProcessFilter, AccountsEntity>(apiFilter.BaseUrl, "api/SyncCommon/CheckAccountNameFromCentralServer", syncProcessFilter, apiFilter.AccountIDStr, staticToken.AsString(""));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// PostHTTPClientRequest takes no account string, and this route begins with a slash,
        /// unlike the api routes. GetLicenseInfo below follows the same pattern.
        /// </summary>
        public bool UpdateCompanyInfo(CompanyUpdateRequest request)
        {
            try
            {
                return ApiSyncHandler.PostHTTPClientRequest<CompanyUpdateRequest, bool>(apiFilter.BaseUrl, "/AccountingService/UpdateCompanyInfo", request);
            }
            catch
            {
                throw;
            }
        }

        public LicenseResponse GetLicenseInfo(LicenseInfoEntity request)
        {
            try
            {
                return ApiSyncHandler.PostHTTPClientRequest<LicenseInfoEntity, LicenseResponse>(apiFilter.BaseUrl, "/AccountingService/GetLicenseInfo", request);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The registration request goes through ApiSyncHandler with the static token, and the
        /// caller's entity is the body as given.
        /// </summary>
        public MellaTiaResponseEntity RegisterToMellaTiaFromWebManager(MellaTiaRequestEntity entity, Guid staticToken)
        {
            try
            {
                return ApiSyncHandler.PostDeflatedObjectAsync<MellaTiaRequestEntity, MellaTiaResponseEntity>(apiFilter.BaseUrl, "api/MellaTia/RegistrationToMellaTia",
                    entity, apiFilter.AccountIDStr, staticToken.AsString(""));
            }
            catch
            {
                throw;
            }
        }

        public Dictionary<string, string> GetAllApplicationServiceSettings()
        {
            try
            {
                // Returns settings as a string-to-string dictionary taken directly from the
                // handler.
                return ApiProxyHandler.PostDeflatedObjectAsync<ApiFilter, Dictionary<string, string>>(apiFilter.BaseUrl, "api/Common/GetAllApplicationServiceSettings", 
                    apiFilter, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        public bool ProcessScanToDeskRequest(ScanToDeskFilter ScanFilter)
        {
            try
            {
                // Writes the shared filter into the caller's ScanToDeskFilter, so the argument
                // stays changed after the call. A null argument throws NullReferenceException
                // before posting.
                ScanFilter.ApiFilterRequest = apiFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<ScanToDeskFilter, bool>(apiFilter.BaseUrl, "api/Common/ProcessScanToDeskRequest", ScanFilter, apiFilter.AccountIDStr);

            }
            catch
            {
                throw;
            }
        }

        public bool ProcessScanToDeskRequestInMainServer(ScanToDeskFilter ScanFilter,out bool mainServerNotAvilable)
        {

            // Both outputs are set before the try because an out parameter must be assigned on
            // every path. This gives three outcomes: the handler's bool with the flag false, false
            // with the flag true, or false with the flag false for any other exception.
            bool status = false;
            mainServerNotAvilable = false;

            try
            {
                ScanFilter.ApiFilterRequest = apiFilter;
                // Any exception from the post is swallowed below and status stays false.
                status = ApiProxyHandler.PostDeflatedObjectAsync<ScanToDeskFilter, bool>(apiFilter.BaseUrl, "api/Common/ProcessScanToDeskRequestInMainServer", ScanFilter, apiFilter.AccountIDStr);
            }
            catch(Exception ex)
            {
                // The type is compared exactly, so only AbacusServiceUnavailableException itself
                // sets the flag; an exception derived from it still returns false with
                // mainServerNotAvilable left false.
                if(ex.GetType() == typeof(AbacusServiceUnavailableException))
                {
                    mainServerNotAvilable = true;
                }
            }
            return status;
        }

        public bool UpdateScanToDeskWorkflowComplete(ScanToDeskWorkFlowCompleteFilter workflowCompleteFilter)
        {
            try
            {
                // Attaches the shared filter in place, as the scan request does, and returns the
                // bool reply directly.
                workflowCompleteFilter.ApiFilterRequest = apiFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<ScanToDeskWorkFlowCompleteFilter, bool>(apiFilter.BaseUrl, "api/Common/UpdateScanToDeskWorkflowComplete", workflowCompleteFilter, apiFilter.AccountIDStr);

            }
            catch
            {
                throw;
            }
        }

        public bool ProcessMapPrinterRequest(MapPrinterFilter MapFilter)
        {
            try
            {
                // The caller's MapPrinterFilter is changed in place before posting, and a null
                // argument fails here before any request.
                MapFilter.ApiFilterRequest = apiFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<MapPrinterFilter, bool>(apiFilter.BaseUrl, "api/Common/ProcessMapPrinterRequest", MapFilter, apiFilter.AccountIDStr);

            }
            catch
            {
                throw;
            }
        }

        public bool ProcessRecovery(RecoveryFilter recoveryFilter)
        {
            try
            {
                // Recovery and its cancellation differ only in route. Both stamp the caller's
                // RecoveryFilter with the shared filter.
                recoveryFilter.ApiFilterRequest = apiFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<RecoveryFilter, bool>(apiFilter.BaseUrl, "api/Common/ProcessRecovery", recoveryFilter, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        public bool CancelProcessRecovery(RecoveryFilter recoveryFilter)
        {
            try
            {
                // The cancel request reuses the same filter type and the same in-place attachment
                // as ProcessRecovery.
                recoveryFilter.ApiFilterRequest = apiFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<RecoveryFilter, bool>(apiFilter.BaseUrl, "api/Common/CancelProcessRecovery", recoveryFilter, apiFilter.AccountIDStr);

            }
            catch
            {
                throw;
            }
        }
        public RemoteConfigurationResponse GetPrinterInformation(RemoteConfigurationFilter remoteConfigurationRequest)
        {
            try
            {
                // Attaches the shared filter, then posts through
                // ApiProxyHandler.PostHTTPClientRequest to GetRemoteConfigurationNew. Unlike the
                // deflated calls, it passes no account string argument.
                remoteConfigurationRequest.ApiFilterRequest = apiFilter;
                return ApiProxyHandler.PostHTTPClientRequest<RemoteConfigurationFilter, RemoteConfigurationResponse>(apiFilter.BaseUrl, "api/RemotePrint/GetRemoteConfigurationNew", remoteConfigurationRequest);

            }
            catch
            {
                throw;
            }
        }
    }
}
