/*
 * Client-side implementation of IDSAgentApi that forwards task, scheduling, WTS task and
 * global-setting requests to DSAgent web routes. Each instance holds one ApiFilter whose BaseUrl
 * and AccountIDStr go with every call through ApiProxyHandler.PostDeflatedObjectAsync, and which
 * most methods also embed in a TaskFilters body as ApiFilterRequest. GetGlobalSettingsValue is the
 * only method with local logic. It loads the full settings list once per account through
 * GetAllGlobalSettings, keeps it in a static dictionary shared across instances, and resolves a
 * key from that list with account-specific entries taking priority. Exceptions from the handler
 * propagate unchanged everywhere except CancelExecutedTask, which suppresses them.
 */
using Abacus.ServiceApi.Core;
using Abacus.ServiceApi.Helpers;
using DalvoZa.Business.Entity;
using DalvoZa.Business.Entity.AB;
using DalvoZa.Business.Entity.SM;
using DalvoZa.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
namespace Belnetor.ServiceApi.Web.Proxy
{
    /// <summary>
    /// DSAgent Web proxy class, where all methods implemented to call API
    /// </summary>
    public class DSAgentWebProxy : IDSAgentApi
    {
        /// <summary>
        /// Supplies the base URL and account for every request; it is set only by the constructor
        /// and never reassigned, so one instance always works for one account.
        /// </summary>
        ApiFilter apiFilter;
        //Cached global settings, one list per account
        static ConcurrentDictionary<string, List<GlobalSettingsEntity>> settingsByAccount = new ConcurrentDictionary<string, List<GlobalSettingsEntity>>();

        /// <summary>
        /// No null check is made; a null filter surfaces as a NullReferenceException on the first
        /// call that reads it.
        /// </summary>
        public DSAgentWebProxy(ApiFilter apiFilterReq)
        {
            apiFilter = apiFilterReq;
        }

        #region IDSAgent Implementation

        public string GetGlobalSettingsValue(string keyName)
        {
            try
            {
                string globalSettingValue = string.Empty;

                // Whitespace-only names are rejected too, and are still reported as
                // ArgumentNullException.
                if (string.IsNullOrWhiteSpace(keyName))
                {
                    throw new ArgumentNullException("keyName", "keyName is blank/null/empty");
                }


                // The cache is static and shared by every instance, but holds a separate list per
                // account; each list is filled on that account's first request, and never
                // refreshed while the process lives.
                List<GlobalSettingsEntity> settings;
                // The account Guid's string form keys the cache, so every instance built with the
                // same AccountID shares one list.
                string accountKey = apiFilter.AccountID.ToString();
                // A stored null counts as a miss, so an account whose fetch returned null is
                // fetched again on its next request rather than staying empty.
                if (!settingsByAccount.TryGetValue(accountKey, out settings) || settings == null)
                {
                    settings = GetAllGlobalSettings();
                    settingsByAccount[accountKey] = settings;
                }

                // If the fetch returned null, the method falls through and returns string.Empty.
                if (settings != null)
                {


                    // Name matching is exact and case-sensitive. An entry is kept when it carries
                    // no account, Guid.Empty, or the caller's account; entries belonging to other
                    // accounts are dropped.
                    var globalSetting = settings.Where(p => p.Name == keyName &&
                        (p.AccountID.HasValue == false ||
                        (p.AccountID.HasValue == true &&
                        (p.AccountID == Guid.Empty ||
                        p.AccountID == apiFilter.AccountID)))).ToList();

                    GlobalSettingsEntity retVal = null;

                    if (globalSetting != null)
                    {
                        // Resolution order is the caller's own entry first, then an entry with no
                        // account. Example: with entries X/null='1' and X/A='2', account A gets
                        // '2' and account B gets '1'; with neither present the result stays
                        // string.Empty. When several entries qualify at the same step, the first
                        // one in the cached list wins.
                        retVal = globalSetting.FirstOrDefault(p => p.AccountID.HasValue == true && p.AccountID.Value == apiFilter.AccountID);
                        if (retVal == null)
                        {
                            retVal = globalSetting.FirstOrDefault(p => p.AccountID.HasValue == false);
                        }

                        if (retVal != null)
                        {
                            globalSettingValue = retVal.Value;
                        }
                    }
                }


                // A missing key yields string.Empty, never null, so callers can test the result
                // with IsNullOrEmpty.
                return globalSettingValue;
            }
            catch
            {
                // A bare throw rethrows with the original stack trace; every method below follows
                // the same pattern, so callers see the handler's exceptions as they were raised.
                throw;
            }
        }

        public TasksEntity GetTaskById(Guid taskId, bool isScheduleRequired)
        {
            try
            {
                // The two-argument constructor carries the schedule flag; GetTaskByIdWithoutStatus
                // uses the one-argument form and a different route.
                TaskFilters filters = new TaskFilters(taskId, isScheduleRequired)
                {
                    ApiFilterRequest = apiFilter
                };
                return ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, TasksEntity>(apiFilter.BaseUrl, "api/DSAgent/GetTaskById", filters, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        public TasksEntity GetTaskByIdWithoutStatus(Guid taskId)
        {
            try
            {
                TaskFilters filters = new TaskFilters(taskId)
                {
                    ApiFilterRequest = apiFilter
                };
                return ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, TasksEntity>(apiFilter.BaseUrl, "api/DSAgent/GetTaskByIdWithoutStatus", filters, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        public bool UpdateTaskPublishStatus(Guid taskId, TaskScheduleStatus taskScheduleStatus, bool incrementRetryCount)
        {
            try
            {
                bool status = false;
                // Task id, new status and the retry-count flag all travel through one constructor
                // call.
                TaskFilters filters = new TaskFilters(taskId, taskScheduleStatus, incrementRetryCount)
                {
                    ApiFilterRequest = apiFilter
                };
                var response = ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, string>(apiFilter.BaseUrl, "api/DSAgent/UpdateTaskPublishStatus", filters, apiFilter.AccountIDStr);
                // A null or empty response yields false without calling AsBool; any other text is
                // converted by AsBool.
                if (!string.IsNullOrEmpty(response))
                {
                    status = response.AsBool();
                }

                return status;
            }
            catch
            {
                throw;
            }
        }

        public List<GlobalSettingsEntity> GetAllGlobalSettings()
        {
            try
            {
                // Here the ApiFilter itself is the request body rather than being wrapped in
                // TaskFilters. The result feeds the settings cache in GetGlobalSettingsValue, but
                // direct calls to this method always go to the server.
                return ApiProxyHandler.PostDeflatedObjectAsync<ApiFilter, List<GlobalSettingsEntity>>(apiFilter.BaseUrl, "api/DSAgent/GetAllGlobalSettings", apiFilter, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        public TaskRunStatus GetTaskRunStatusBySessionID(Guid sessionId)
        {
            try
            {
                TaskFilters filters = new TaskFilters()
                {
                    ApiFilterRequest = apiFilter
                };
                // TaskRunFilters must be created before the session id can be assigned; that id is
                // the only criterion set on it.
                filters.TaskRunFilters = new TaskRunFilters();
                filters.TaskRunFilters.RunJobSessionId = sessionId;
                return ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, TaskRunStatus>(apiFilter.BaseUrl, "api/DSAgent/GetTaskRunStatusBySessionID", filters, apiFilter.AccountIDStr);
            }
            catch { throw; }
        }

        public List<KeyValuePair<int, string>> ManageWTSTasks(List<WTSDSTask> wtsDSTasks)
        {
            try
            {
                TaskFilters filters = new TaskFilters()
                {
                    WTSDSTasks = wtsDSTasks,
                    ApiFilterRequest = apiFilter
                };
                // The task list is passed through as given; this method and the two WTS list
                // methods below differ only in route and, for GetWTSTaskDetails, result type.
                return ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, List<KeyValuePair<int, string>>>(apiFilter.BaseUrl, "api/DSAgent/ManageWTSTasks", filters, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        public WTSTaskDetails GetWTSTaskDetails(List<WTSDSTask> wtsDSTasks)
        {
            try
            {
                TaskFilters filters = new TaskFilters()
                {
                    WTSDSTasks = wtsDSTasks,
                    ApiFilterRequest = apiFilter
                };
                return ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, WTSTaskDetails>(apiFilter.BaseUrl, "api/DSAgent/GetWTSTaskDetails", filters, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        public List<KeyValuePair<int, string>> ValidateWTSTasks(List<WTSDSTask> wtsDSTasks)
        {
            try
            {
                TaskFilters filters = new TaskFilters()
                {
                    WTSDSTasks = wtsDSTasks,
                    ApiFilterRequest = apiFilter
                };
                return ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, List<KeyValuePair<int, string>>>(apiFilter.BaseUrl, "api/DSAgent/ValidateWTSTasks", filters, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }


        public List<KeyValuePair<int, string>> CreateWTSTasksOnInitiation(List<WTSDSTask> wtsDSTasks)
        {
            try
            {
                TaskFilters filters = new TaskFilters()
                {
                    WTSDSTasks = wtsDSTasks,
                    ApiFilterRequest = apiFilter
                };
                return ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, List<KeyValuePair<int, string>>>(apiFilter.BaseUrl, "api/DSAgent/CreateWTSTasksOnInitiation", filters, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        public KeyValuePair<int, string> CreateWTSTask(Guid taskId)
        {
            try
            {
                // CreateWTSTask, DeleteWTSTask and ModifyWTSTask send the same body, just the task
                // id with ApiFilterRequest, and differ only in route.
                TaskFilters filters = new TaskFilters(taskId)
                {
                    ApiFilterRequest = apiFilter
                };
                return ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, KeyValuePair<int, string>>(apiFilter.BaseUrl, "api/DSAgent/CreateWTSTask", filters, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }
        public KeyValuePair<int, string> DeleteWTSTask(Guid taskId)
        {
            try
            {
                TaskFilters filters = new TaskFilters(taskId)
                {
                    ApiFilterRequest = apiFilter
                };
                return ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, KeyValuePair<int, string>>(apiFilter.BaseUrl, "api/DSAgent/DeleteWTSTask", filters, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }
        public KeyValuePair<int, string> ModifyWTSTask(Guid taskId)
        {
            try
            {
                TaskFilters filters = new TaskFilters(taskId)
                {
                    ApiFilterRequest = apiFilter
                };
                return ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, KeyValuePair<int, string>>(apiFilter.BaseUrl, "api/DSAgent/ModifyWTSTask", filters, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;
            }
        }

        public bool InsertTaskWithSchedule(TasksEntity taskentity)
        {
            try
            {
                TaskFilters filters = new TaskFilters();
                // The entity is sent whole, and the bool result is whatever the handler returns
                // for this route.
                filters.TaskEntity = taskentity;
                filters.ApiFilterRequest = apiFilter;
                return ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, bool>(apiFilter.BaseUrl, "api/DSAgent/InsertTaskWithSchedule", filters, apiFilter.AccountIDStr);
            }
            catch
            {
                throw;

            }

        }

        public bool ExecuteTask(Guid taskId, TaskRunFilters runFilters)
        {
            try
            {
                // Unlike the other task methods, the id is set through the TaskId property rather
                // than a constructor, and the caller's run filters travel as given.
                TaskFilters filters = new TaskFilters()
                {
                    ApiFilterRequest = apiFilter,
                    TaskId = taskId,
                    TaskRunFilters = runFilters
                };
                return ApiProxyHandler.PostDeflatedObjectAsync<TaskFilters, bool>(apiFilter.BaseUrl, "api/DSAgent/ExecuteTask", filters, apiFilter.AccountIDStr);
            }
            catch { throw; }
        }

        
        public void CancelExecutedTask(int windowsProcessID)
        {
            try
            {
                // This body carries only the process id and no ApiFilterRequest; the account
                // reaches the server only through AccountIDStr.
                CancelTaskRequest request = new CancelTaskRequest();
                request.windowsProcessID = windowsProcessID;
                // The returned bool is discarded and any exception is swallowed, so callers cannot
                // tell whether the cancellation took effect.
                ApiProxyHandler.PostDeflatedObjectAsync<CancelTaskRequest, bool>(apiFilter.BaseUrl, "api/DSAgent/CancelExecutedTask", request, apiFilter.AccountIDStr);
            }
            catch (Exception)
            {
                //Do not throw
            }
        }


        #endregion
    }
}
