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

namespace Abacus.ServiceApi.Core
{
    /// <summary>
    /// The calls of the popup web API (plug-ins, cache, print orders, workstations, user preferences,
    /// notifications); PopupWebProxy implements it.
    /// </summary>
    public interface IPopupApi
    {
        GetPluginsResponse GetPlugins(GetResourceType resourceType, string resourcePath);
        GetPopupCacheResponse GetPopupCache(string version, bool doNotCompressCache, WorkstationsEntity workstationsEntity);
        PopupRuntimeConfiguration GetPopupRuntimeConfig(PopupRuntimeConfigRequest popupRuntimeConfigRequest);
        bool AddPrintOrder(string activitiesWithOrderInfo);
        PendingActivities GetPendingActivities(string userName, string machineName, WorkstationsEntity workstationData);
        ResponseActivityStatusList UpdateActivity(ActivityList activityinfo);
        bool RegisterWorkstation(WorkstationsEntity workStationInfo);
        bool UnRegisterWorkstation(WorkstationsEntity workStationInfo);
        UserPreferences GetUserPreference(UserPreferences userPref);
        bool SetUserPreference(UserPreferences userPref);
        UsersEntity AuthenticateUser(string mode, string userName, string pin);
        List<NotificationsEntity> GetUserNotifications(GetUserNotificationsFilters userNotificationsFilters);
        bool HasUserNotification(GetUserNotificationsFilters userNotificationsFilters);
        bool UpdateMessageQueueCacheCounter(int actionType, Dictionary<string, int> counterInfo);
    }
}
