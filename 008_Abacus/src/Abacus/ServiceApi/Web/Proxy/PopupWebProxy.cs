/*
 * Implements IPopupApi by turning each call into a request object, posting it through
 * ApiProxyHandler.PostDeflatedObjectAsync to a fixed "api/Popup/..." route under the injected
 * filter's BaseUrl, and returning the typed result. Every method follows the same order: build the
 * filters object from the arguments, attach the shared ApiFilter as ApiFilterRequest, then post
 * with the filter's AccountIDStr. Methods whose service reply is a string reduce it to a bool,
 * treating a null or empty reply as false. The only state is the ApiFilter given to the
 * constructor, which every call reads and none changes.
 */
using Abacus.ServiceApi.Core;
using Abacus.ServiceApi.Helpers;
using Abacus.ServiceApi.Helpers.Popup;
using DalvoZa.Business.Entity;
using DalvoZa.Business.Entity.AB;
using DalvoZa.Business.Entity.AM;
using DalvoZa.Business.Entity.BM;
using DalvoZa.Business.Entity.SM;
using DalvoZa.Business.Entity.TR;
using DalvoZa.Business.Entity.WM;
using DalvoZa.Common;
using System.Collections.Generic;

namespace Abacus.ServiceApi.Web.Proxy
{
    public class PopupWebProxy : IPopupApi
    {
        /// <summary>
        /// Supplies the base address, the account identifier passed to every post, and the
        /// ApiFilterRequest attached to every request body. It is not checked for null, so a null
        /// filter fails on the first call, when BaseUrl is read.
        /// </summary>
        private ApiFilter apiProviderFilter;

        public PopupWebProxy(ApiFilter apiFilter)
        {
            this.apiProviderFilter = apiFilter;
        }
        public GetPluginsResponse GetPlugins(GetResourceType resourceType, string resourcePath)
        {
            try
            {
                GetPluginsFilters getPluginsFilters = new GetPluginsFilters(resourceType, resourcePath);
                // The filter is attached before posting so that the request body carries it
                // alongside the resource arguments; the same step repeats in every method here.
                getPluginsFilters.ApiFilterRequest = this.apiProviderFilter;

                // The result is returned without any inspection or null check.
                GetPluginsResponse getPluginsResponse = ApiProxyHandler.PostDeflatedObjectAsync<GetPluginsFilters, GetPluginsResponse>(this.apiProviderFilter.BaseUrl, "api/Popup/GetPlugins", getPluginsFilters, this.apiProviderFilter.AccountIDStr);

                return getPluginsResponse;
            }
            catch
            {
                // The bare rethrow keeps the original exception and stack trace, so errors from
                // the helper reach the caller unchanged; the same holds for every catch in this
                // class.
                throw;
            }
        }

        public GetPopupCacheResponse GetPopupCache(string version, bool doNotCompressCache, WorkstationsEntity workstationsEntity)
        {
            try
            {
                // doNotCompressCache is only forwarded inside the request; nothing here acts on
                // it.
                GetPopupCacheFilters getPopupCacheFilters = new GetPopupCacheFilters(version, doNotCompressCache, workstationsEntity);
                getPopupCacheFilters.ApiFilterRequest = this.apiProviderFilter;

                GetPopupCacheResponse getPopupCacheResponse = ApiProxyHandler.PostDeflatedObjectAsync<GetPopupCacheFilters, GetPopupCacheResponse>(this.apiProviderFilter.BaseUrl, "api/Popup/GetPopupCache", getPopupCacheFilters, this.apiProviderFilter.AccountIDStr);

                return getPopupCacheResponse;
            }
            catch
            {
                throw;
            }
        }

        public PopupRuntimeConfiguration GetPopupRuntimeConfig(PopupRuntimeConfigRequest popupRuntimeConfigRequest)
        {
            try
            {
                // The caller's request object is wrapped whole, unlike the notification methods,
                // which copy only the user name.
                GetPopupRuntimeConfigFilters getPopupRuntimeConfigFilters = new GetPopupRuntimeConfigFilters(popupRuntimeConfigRequest);
                getPopupRuntimeConfigFilters.ApiFilterRequest = this.apiProviderFilter;

                PopupRuntimeConfiguration getPopupRuntimeConfigResponse = ApiProxyHandler.PostDeflatedObjectAsync<GetPopupRuntimeConfigFilters, PopupRuntimeConfiguration>(this.apiProviderFilter.BaseUrl, "api/Popup/GetPopupRuntimeConfig", getPopupRuntimeConfigFilters, this.apiProviderFilter.AccountIDStr);

                return getPopupRuntimeConfigResponse;
            }
            catch
            {
                throw;
            }
        }

        public bool AddPrintOrder(string activitiesWithOrderInfo)
        {
            try
            {
                // Starts false so that a null or empty reply counts as failure; only a non-empty
                // reply is passed to AsBool.
                bool isSuccess = false;
                AddPrintOrderFilters addPrintOrderFilters = new AddPrintOrderFilters(activitiesWithOrderInfo);
                addPrintOrderFilters.ApiFilterRequest = this.apiProviderFilter;

                string status = ApiProxyHandler.PostDeflatedObjectAsync<AddPrintOrderFilters, string>(this.apiProviderFilter.BaseUrl, "api/Popup/AddPrintOrder", addPrintOrderFilters, this.apiProviderFilter.AccountIDStr);
                // For example, a reply of "" skips AsBool and the method returns false, while any
                // non-empty reply returns whatever AsBool makes of it.
                if (!string.IsNullOrEmpty(status))
                {
                    isSuccess = status.AsBool();
                }
                return isSuccess;
            }
            catch
            {
                throw;
            }
        }

        public PendingActivities GetPendingActivities(string userName, string machineName, WorkstationsEntity workstationData)
        {
            try
            {
                GetPendingActivitiesFilters getPendingActivitiesFilters = new GetPendingActivitiesFilters(userName, machineName, workstationData);
                getPendingActivitiesFilters.ApiFilterRequest = this.apiProviderFilter;

                // The user name, machine name and workstation all travel in one request body, and
                // the pending activities are returned as received.
                PendingActivities pendingActivities = ApiProxyHandler.PostDeflatedObjectAsync<GetPendingActivitiesFilters, PendingActivities>(this.apiProviderFilter.BaseUrl, "api/Popup/GetPendingActivities", getPendingActivitiesFilters, this.apiProviderFilter.AccountIDStr);

                return pendingActivities;
            }
            catch
            {
                throw;
            }
        }

        public ResponseActivityStatusList UpdateActivity(ActivityList activityinfo)
        {
            try
            {
                UpdateActivityFilters updateActivityFilters = new UpdateActivityFilters(activityinfo);
                updateActivityFilters.ApiFilterRequest = this.apiProviderFilter;
                // The activity list is sent as one request, and the status list comes back
                // unprocessed.
                ResponseActivityStatusList updateActivityResponse = ApiProxyHandler.PostDeflatedObjectAsync<UpdateActivityFilters, ResponseActivityStatusList>(this.apiProviderFilter.BaseUrl, "api/Popup/UpdateActivity", updateActivityFilters, this.apiProviderFilter.AccountIDStr);

                return updateActivityResponse;
            }
            catch
            {
                throw;
            }
        }

        public bool RegisterWorkstation(WorkstationsEntity workStationInfo)
        {
            try
            {
                // Uses the same string-to-bool reduction as AddPrintOrder, so a null or empty
                // reply means false.
                bool isSuccess = false;
                RegisterWorkstationFilters registerWorkstationFilters = new RegisterWorkstationFilters(workStationInfo);
                registerWorkstationFilters.ApiFilterRequest = this.apiProviderFilter;

                string status = ApiProxyHandler.PostDeflatedObjectAsync<RegisterWorkstationFilters, string>(this.apiProviderFilter.BaseUrl, "api/Popup/RegisterWorkstation", registerWorkstationFilters, this.apiProviderFilter.AccountIDStr);
                if (!string.IsNullOrEmpty(status))
                {
                    isSuccess = status.AsBool();
                }
                return isSuccess;
            }
            catch
            {
                throw;
            }
        }

        public bool UnRegisterWorkstation(WorkstationsEntity workStationInfo)
        {
            try
            {
                bool isSuccess = false;
                // Unregistering reuses RegisterWorkstationFilters with the same workstation
                // payload, and only the route differs from RegisterWorkstation. A change to that
                // filter type therefore affects both calls.
                RegisterWorkstationFilters registerWorkstationFilters = new RegisterWorkstationFilters(workStationInfo);
                registerWorkstationFilters.ApiFilterRequest = this.apiProviderFilter;

                string status = ApiProxyHandler.PostDeflatedObjectAsync<RegisterWorkstationFilters, string>(this.apiProviderFilter.BaseUrl, "api/Popup/UnRegisterWorkstation", registerWorkstationFilters, this.apiProviderFilter.AccountIDStr);
                if (!string.IsNullOrEmpty(status))
                {
                    isSuccess = status.AsBool();
                }
                return isSuccess;
            }
            catch
            {
                throw;
            }
        }

        public UserPreferences GetUserPreference(UserPreferences userPref)
        {
            try
            {
                GetUserPreferenceFilters getUserPreferenceFilters = new GetUserPreferenceFilters(userPref);
                getUserPreferenceFilters.ApiFilterRequest = this.apiProviderFilter;

                UserPreferences getUserPreferenceResponse = ApiProxyHandler.PostDeflatedObjectAsync<GetUserPreferenceFilters, UserPreferences>(this.apiProviderFilter.BaseUrl, "api/Popup/GetUserPreference", getUserPreferenceFilters, this.apiProviderFilter.AccountIDStr);

                return getUserPreferenceResponse;
            }
            catch
            {
                throw;
            }
        }

        public bool SetUserPreference(UserPreferences userPref)
        {
            try
            {
                // Starts false, so an empty reply reports failure.
                bool isSuccess = false;
                SetUserPreferenceFilters setUserPreferenceFilters = new SetUserPreferenceFilters(userPref);
                setUserPreferenceFilters.ApiFilterRequest = this.apiProviderFilter;

                string status = ApiProxyHandler.PostDeflatedObjectAsync<SetUserPreferenceFilters, string>(this.apiProviderFilter.BaseUrl, "api/Popup/SetUserPreference", setUserPreferenceFilters, this.apiProviderFilter.AccountIDStr);
                if (!string.IsNullOrEmpty(status))
                {
                    isSuccess = status.AsBool();
                }
                return isSuccess;
            }
            catch
            {
                throw;
            }
        }

        public UsersEntity AuthenticateUser(string mode, string userName, string pin)
        {
            try
            {
                // The pin is placed into the request object as given. The returned UsersEntity is
                // whatever the service sends back, and nothing here checks its contents.
                AuthenticateUserFilters authenticateUserFilters = new AuthenticateUserFilters(mode, userName, pin);
                authenticateUserFilters.ApiFilterRequest = this.apiProviderFilter;
                UsersEntity userDetails = ApiProxyHandler.PostDeflatedObjectAsync<AuthenticateUserFilters, UsersEntity>(this.apiProviderFilter.BaseUrl, "api/Popup/AuthenticateUser", authenticateUserFilters, this.apiProviderFilter.AccountIDStr);

                return userDetails;
            }
            catch
            {
                throw;
            }
        }

        public List<NotificationsEntity> GetUserNotifications(GetUserNotificationsFilters userNotificationsFilters)
        {
            try
            {
                // Creating request with filters
                GetUserNotificationsFilters userNotificationsFiltersRequest = new GetUserNotificationsFilters();
                userNotificationsFiltersRequest.ApiFilterRequest = this.apiProviderFilter;
                // Only UserName is copied from the caller's filters into a fresh request, so any
                // other values set on the argument are not sent. A null argument throws
                // NullReferenceException here.
                userNotificationsFiltersRequest.UserName = userNotificationsFilters.UserName;
                return ApiProxyHandler.PostDeflatedObjectAsync<GetUserNotificationsFilters, List<NotificationsEntity>>(this.apiProviderFilter.BaseUrl, "api/Popup/GetUserNotifications", userNotificationsFiltersRequest, this.apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        public bool HasUserNotification(GetUserNotificationsFilters userNotificationsFilters)
        {
            try
            {
                // Creating request with filters
                GetUserNotificationsFilters userNotificationsFiltersRequest = new GetUserNotificationsFilters();
                userNotificationsFiltersRequest.ApiFilterRequest = this.apiProviderFilter;
                // Copies only UserName, as GetUserNotifications does.
                userNotificationsFiltersRequest.UserName = userNotificationsFilters.UserName;
                // The reply is deserialized straight to bool rather than going through the
                // string-and-AsBool path used by the other bool methods.
                return ApiProxyHandler.PostDeflatedObjectAsync<GetUserNotificationsFilters, bool>(this.apiProviderFilter.BaseUrl, "api/Popup/HasUserNotification", userNotificationsFiltersRequest, this.apiProviderFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        public bool UpdateMessageQueueCacheCounter(int actionType, Dictionary<string, int> counterInfo)
        {
            try
            {
                UpdateMessageQueueCacheCounterFilters updateMessageQueueCacheCounterFilters = new UpdateMessageQueueCacheCounterFilters();
                updateMessageQueueCacheCounterFilters.ApiFilterRequest = this.apiProviderFilter;
                updateMessageQueueCacheCounterFilters.ActionType = actionType;
                // Each dictionary entry becomes one MessageQueueCacheCounterInfo. For example,
                // {"a": 3, "b": 0} yields two entries, UserName "a" with ActivityCounter 3 and
                // UserName "b" with 0, in the dictionary's enumeration order. An empty dictionary
                // sends an empty list, and a null one throws when the loop starts.
                updateMessageQueueCacheCounterFilters.CounterInfo = new List<MessageQueueCacheCounterInfo>();
                foreach (var item in counterInfo)
                {
                    updateMessageQueueCacheCounterFilters.CounterInfo.Add(new MessageQueueCacheCounterInfo()
                    {
                        UserName = item.Key,
                        ActivityCounter  = item.Value
                    });
                }
                // The string reply is discarded. The method returns true whenever the post
                // completes without throwing, so failures show up only as exceptions.
                ApiProxyHandler.PostDeflatedObjectAsync<UpdateMessageQueueCacheCounterFilters, string>(this.apiProviderFilter.BaseUrl, "api/Popup/UpdateMessageQueueCacheCounter", updateMessageQueueCacheCounterFilters, this.apiProviderFilter.AccountIDStr);

                return true;
            }
            catch
            {
                throw;
            }
        }
    }
}
