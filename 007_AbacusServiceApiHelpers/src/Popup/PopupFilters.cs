/*
 * Request filters and response shapes for the popup service API helpers. They carry plain data and
 * do nothing beyond their constructors. Each filter derives from BaseFilter and has an empty
 * constructor plus convenience constructors that fill only some properties, leaving the rest at
 * their defaults (null references, false, zero). Response classes hold status, error and HTTP code
 * fields next to their payloads, and the configuration responses nest a GetPopupCacheResponse with
 * further settings. Every type here has [Serializable] except SearchBillingFieldsFilter and
 * MessageQueueCacheCounterInfo.
 */
using System;
using System.Collections.Generic;
using DalvoZa.Common;
using System.Net;
using DalvoZa.Business.Entity.WM;
using Abacus.Cache.Entity;
using DalvoZa.Business.Entity.AB;
using DalvoZa.Business.Entity.TR;
using DalvoZa.Business.Entity.AM;
using DalvoZa.Business.Entity.BM;

namespace Abacus.ServiceApi.Helpers.Popup
{
    #region Filters

    /// <summary>
    /// Names one resource to fetch by its GetResourceType and ResourcePath. The empty constructor
    /// leaves ResourcePath null and ResourceType at the enum's default value.
    /// </summary>
    [Serializable]
    public class GetPluginsFilters : BaseFilter
    {
        public GetPluginsFilters() { }
        public GetPluginsFilters(GetResourceType resourceType, string resourcePath)
        {
            this.ResourceType = resourceType;
            this.ResourcePath = resourcePath;
        }

        public GetResourceType ResourceType { get; set; }
        public string ResourcePath { get; set; }
    }
    /// <summary>
    /// The four constructors each set a different subset of properties. For example, new
    /// GetPopupCacheFilters(request, "v") sets RebuildCacheRequest and Version but leaves
    /// TransferableCache and WorkstationsEntity null and DoNotCompressCache false, so a consumer
    /// cannot assume any property is filled.
    /// </summary>
    [Serializable]
    public class GetPopupCacheFilters : BaseFilter
    {
        public GetPopupCacheFilters() { }
        public GetPopupCacheFilters(string version, bool doNotCompressCache, WorkstationsEntity workstationsEntity)
        {
            this.Version = version;
            this.DoNotCompressCache = doNotCompressCache;
            this.WorkstationsEntity = workstationsEntity;
        }

        public GetPopupCacheFilters(RebuildCacheRequest rebuildCacheRequest)
        {
            this.RebuildCacheRequest = rebuildCacheRequest;
        }

        public GetPopupCacheFilters(RebuildCacheRequest rebuildCacheRequest, string version)
        {
            this.RebuildCacheRequest = rebuildCacheRequest;
            this.Version = version;
        }

        /// <summary>
        /// TransferableCache keeps a reference to the caller's array rather than a copy, so later
        /// changes to that array show through this filter.
        /// </summary>
        public GetPopupCacheFilters(RebuildCacheRequest rebuildCacheRequest, string version, byte[] transferableCache)
        {
            this.RebuildCacheRequest = rebuildCacheRequest;
            this.Version = version;
            this.TransferableCache = transferableCache;
        }

        public string Version { get; set; }
        public bool DoNotCompressCache { get; set; }
        public RebuildCacheRequest RebuildCacheRequest { get; set; }
        public byte[] TransferableCache { get; set; }
        public WorkstationsEntity WorkstationsEntity { get; set; }
    }

    /// <summary>
    /// Wraps a single PopupRuntimeConfigRequest, which the empty constructor leaves null.
    /// </summary>
    [Serializable]
    public class GetPopupRuntimeConfigFilters : BaseFilter
    {
        public GetPopupRuntimeConfigFilters() { }
        public GetPopupRuntimeConfigFilters(PopupRuntimeConfigRequest popupRuntimeConfigRequest)
        {
            this.PopupRuntimeConfigRequest = popupRuntimeConfigRequest;
        }


        public PopupRuntimeConfigRequest PopupRuntimeConfigRequest { get; set; }
    }

    /// <summary>
    /// ActivitiesWithOrderInfo is one string, and any structure inside it is left to the code that
    /// reads it.
    /// </summary>
    [Serializable]
    public class AddPrintOrderFilters : BaseFilter
    {
        public AddPrintOrderFilters() { }
        public AddPrintOrderFilters(string activitiesWithOrderInfo)
        {
            this.ActivitiesWithOrderInfo = activitiesWithOrderInfo;
        }
        public string ActivitiesWithOrderInfo { get; set; }
    }

    /// <summary>
    /// The three constructors match three ways of calling: by identity (user, machine and
    /// workstation), by ActivityChannel, or by ActivityList. DSFilters has no constructor argument
    /// and stays null unless assigned.
    /// </summary>
    [Serializable]
    public class GetPendingActivitiesFilters : BaseFilter
    {
        public GetPendingActivitiesFilters() { }
        public GetPendingActivitiesFilters(ActivityChannel activityChannel)
        {
            this.ActivityChannelInfo = activityChannel;
        }
        public GetPendingActivitiesFilters(ActivityList activities)
        {
            this.Activities = activities;
        }
        public GetPendingActivitiesFilters(string userName, string machineName, WorkstationsEntity workstationData)
        {
            this.UserName = userName;
            this.MachineName = machineName;
            this.WorkstationData = workstationData;
        }
        public string UserName { get; set; }
        public string MachineName { get; set; }
        public WorkstationsEntity WorkstationData { get; set; }
        public ActivityChannel ActivityChannelInfo { get; set; }
        public ActivityList Activities { get; set; }
        public DSActivityFilters DSFilters { get; set; }
    }

    /// <summary>
    /// Has the same members and constructors as GetPendingActivitiesFilters but is a separate type,
    /// so an edit to one is not reflected in the other.
    /// </summary>
    [Serializable]
    public class UpdateActivityFilters : BaseFilter
    {
        public UpdateActivityFilters() { }
        public UpdateActivityFilters(ActivityChannel activityChannel)
        {
            this.ActivityChannelInfo = activityChannel;
        }
        public UpdateActivityFilters(ActivityList activities)
        {
            this.Activities = activities;
        }
        public UpdateActivityFilters(string userName, string machineName, WorkstationsEntity workstationData)
        {
            this.UserName = userName;
            this.MachineName = machineName;
            this.WorkstationData = workstationData;
        }
        public string UserName { get; set; }
        public string MachineName { get; set; }
        public WorkstationsEntity WorkstationData { get; set; }
        public ActivityChannel ActivityChannelInfo { get; set; }
        public ActivityList Activities { get; set; }
        public DSActivityFilters DSFilters { get; set; }
    }

    /// <summary>
    /// OSInfoDetail is set by neither constructor and stays null unless assigned after
    /// construction.
    /// </summary>
    [Serializable]
    public class RegisterWorkstationFilters : BaseFilter
    {
        public RegisterWorkstationFilters() { }
        public RegisterWorkstationFilters(WorkstationsEntity workStation)
        {
            this.WorkStationInfo = workStation;
        }
        public WorkstationsEntity WorkStationInfo { get; set; }
        public OSInfoDetails OSInfoDetail { get; set; }
    }

    [Serializable]
    public class PrintProviderMappingFilters : BaseFilter
    {
        public PrintProviderMappingFilters() { }
        public PrintProviderMappingFilters(WorkstationsEntity workStation)
        {
            this.WorkStationInfo = workStation;
        }
        public WorkstationsEntity WorkStationInfo { get; set; }
    }

    /// <summary>
    /// The get and set preference filters share one shape, each wrapping a single UserPreferences
    /// reference that the empty constructor leaves null.
    /// </summary>
    [Serializable]
    public class GetUserPreferenceFilters : BaseFilter
    {
        public GetUserPreferenceFilters() { }
        public GetUserPreferenceFilters(UserPreferences userPref)
        {
            this.UserPreference = userPref;
        }
        public UserPreferences UserPreference { get; set; }
    }

    [Serializable]
    public class SetUserPreferenceFilters : BaseFilter
    {
        public SetUserPreferenceFilters() { }
        public SetUserPreferenceFilters(UserPreferences userPref)
        {
            this.UserPreference = userPref;
        }
        public UserPreferences UserPreference { get; set; }
    }

    /// <summary>
    /// Mode, UserName and Pin are kept as plain strings with no checks, and the three-argument
    /// constructor assigns them in that order.
    /// </summary>
    [Serializable]
    public class AuthenticateUserFilters : BaseFilter
    {
        public AuthenticateUserFilters() { }
        public AuthenticateUserFilters(string mode, string userName, string pin)
        {
            this.Mode = mode;
            this.UserName = userName;
            this.Pin = pin;
        }
        public string Mode { get; set; }
        public string UserName { get; set; }
        public string Pin { get; set; }
    }

    [Serializable]
    public class GetUserNotificationsFilters : BaseFilter
    {
        public GetUserNotificationsFilters() { }
        public string UserName { get; set; }
    }

    [Serializable]
    public class SearchProjectFilter : BaseFilter
    {
        public SearchProjectFilter() { }
        public string SearchText { get; set; }
    }

    /// <summary>
    /// Unlike its neighbours, this filter has no [Serializable] attribute. ProjectIntID defaults to
    /// 0.
    /// </summary>
    public class SearchBillingFieldsFilter : BaseFilter
    {
        public SearchBillingFieldsFilter() { }
        public long ProjectIntID { get; set; }
    }

    [Serializable]
    public class GetRemoteWorkSettingsFilters : BaseFilter
    {
        public GetRemoteWorkSettingsFilters() { }
        public GetRemoteWorkSettingsFilters(WorkstationsEntity workStation)
        {
            this.WorkStationInfo = workStation;
        }
        public WorkstationsEntity WorkStationInfo { get; set; }
    }

    /// <summary>
    /// ActionType is a bare int and CounterInfo is a list of per-user counters. The list is null
    /// until assigned, so readers must handle null as well as empty.
    /// </summary>
    [Serializable]
    public class UpdateMessageQueueCacheCounterFilters : BaseFilter
    {
        public UpdateMessageQueueCacheCounterFilters() { }
        public int ActionType { get; set; }
        public List<MessageQueueCacheCounterInfo> CounterInfo { get; set; }
    }

    /// <summary>
    /// A per-user counter entry pairing a UserName with an ActivityCounter. It derives from no base
    /// class and has no [Serializable] attribute.
    /// </summary>
    public class MessageQueueCacheCounterInfo
    {
        public string UserName { get; set; }
        public int ActivityCounter { get; set; }
    }
    #endregion
    #region Response
    /// <summary>
    /// Returns one resource, with bytes in ResourceData and a string in ResourceValue. Status,
    /// Error and HttpCode are separate properties, and nothing here keeps them consistent with each
    /// other or with the payload.
    /// </summary>
    [Serializable]
    public class GetPluginsResponse
    {
        public GetPluginsResponse() { }
        public bool Status { get; set; }
        public string Error { get; set; }
        public HttpStatusCode HttpCode { get; set; }
        public byte[] ResourceData { get; set; }
        public string ResourceName { get; set; }
        public GetResourceType RequestType { get; set; }
        public string ResourceValue { get; set; }
    }

    /// <summary>
    /// Has no explicit constructor, so every property starts at its default: Headers and
    /// ResponseData are null and HttpStatusCode is the enum's zero value until set.
    /// </summary>
    [Serializable]
    public class GetPopupCacheResponse
    {
        public CacheUpdateStatus Status { get; set; }
        public byte[] ResponseData { get; set; }
        /// <summary>
        /// Headers is a list of pairs rather than a dictionary, so the same header name can appear
        /// more than once and the order is kept.
        /// </summary>
        public List<KeyValuePair<string, string>> Headers { get; set; }
        public string ErrorMessage { get; set; }
        public HttpStatusCode HttpStatusCode { get; set; }
        public bool UpdateAvilable { get; set; }
        public string Version { get; set; }
        public bool CompressedVersion { get; set; }
        public bool IsPasswordProtected { get; set; }
        public bool UseMsgPackForDeserialize { get; set; }
        public string SecurityCertificate { get; set; }
        public string RuntimeConfigVersion { get; set; }
        public string UserDeptRefKey { get; set; }
        public Units PageSizeUnit { get; set; }
    }

    /// <summary>
    /// Gathers the inputs for a configuration call: user name, runtime config request, compression
    /// flag, workstation and OS details. All of them are set through properties, because there is
    /// no constructor.
    /// </summary>
    [Serializable]
    public class GetPopupConfigurationFilter : BaseFilter
    {
        public string UserName { get; set; }
        public PopupRuntimeConfigRequest PopupRuntimeConfigRequest { get; set; }
        public bool DoNotCompressCache { get; set; }
        public WorkstationsEntity WorkstationsEntity { get; set; }
        public OSInfoDetails OSInfoDetail { get; set; }
    }
    /// <summary>
    /// A lighter cache request that carries Version and Sender instead of workstation data.
    /// </summary>
    [Serializable]
    public class GetPopupCacheLiteFilter : BaseFilter
    {
        public string UserName { get; set; }
        public string Version { get; set; }
        public SenderInfo Sender { get; set; }
        public OSInfoDetails OSInfoDetail { get; set; }
        public bool DoNotCompressCache { get; set; }
    }
    /// <summary>
    /// By default HasRedirect is false, ServerAddress is null, Port is 0 and IsHttps is false.
    /// </summary>
    [Serializable]
    public class CacheRedirectServerInfo
    {
        public bool HasRedirect { get; set; }
        public string ServerAddress { get; set; }
        public int Port { get; set; }
        public bool IsHttps { get; set; }
    }
    /// <summary>
    /// Bundles the cache response with runtime configuration, notifications, remote work settings
    /// and extra named settings. Each part is null until assigned.
    /// </summary>
    [Serializable]
    public class GetPopupConfigurationResponse
    {
        public GetPopupCacheResponse CacheResponse { get; set; }
        public PopupRuntimeConfiguration RuntimeConfiguration { get; set; }
        public List<NotificationsEntity> UserNotifications { get; set; }
        public RemoteWorkSettings RemoteWorkSettings { get; set; }
        public bool IsNeedToCallDownloadActivity { get; set; }
        public List<PopupConfigurationAdditionalSettings> AdditionalSettings { get; set; }
    }
    /// <summary>
    /// The same as GetPopupConfigurationResponse but without RemoteWorkSettings and
    /// IsNeedToCallDownloadActivity.
    /// </summary>
    [Serializable]
    public class GetPopupConfigurationExResponse
    {
        public GetPopupCacheResponse CacheResponse { get; set; }
        public PopupRuntimeConfiguration RuntimeConfiguration { get; set; }
        public List<NotificationsEntity> UserNotifications { get; set; }
        public List<PopupConfigurationAdditionalSettings> AdditionalSettings { get; set; }
    }
    /// <summary>
    /// One named extra setting whose value can be given as bytes in Value, as text in ValueText, or
    /// both, since neither property depends on the other.
    /// </summary>
    [Serializable]
    public class PopupConfigurationAdditionalSettings
    {
        public string KeyName { get; set; }
        public byte[] Value { get; set; }
        public string ValueText { get; set; }
    }
    #endregion
}
