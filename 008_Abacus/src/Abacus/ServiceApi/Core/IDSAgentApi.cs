using Abacus.ServiceApi.Helpers;
using DalvoZa.Business.Entity;
using DalvoZa.Business.Entity.AB;
using DalvoZa.Business.Entity.SM;
using DalvoZa.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;

namespace Abacus.ServiceApi.Core
{
    /// <summary>
    /// The calls of the data-services agent web API (tasks, global settings, WTS tasks);
    /// DSAgentWebProxy implements it.
    /// </summary>
    public interface IDSAgentApi
    {
        string GetGlobalSettingsValue(string keyName);
        TasksEntity GetTaskById(Guid taskId, bool isScheduleRequired);
        TasksEntity GetTaskByIdWithoutStatus(Guid taskId);
        bool UpdateTaskPublishStatus(Guid taskId, TaskScheduleStatus taskScheduleStatus, bool incrementRetryCount);
        List<GlobalSettingsEntity> GetAllGlobalSettings();
        TaskRunStatus GetTaskRunStatusBySessionID(Guid sessionId);
        List<KeyValuePair<int, string>> ManageWTSTasks(List<WTSDSTask> wtsDSTasks);
        WTSTaskDetails GetWTSTaskDetails(List<WTSDSTask> wtsDSTasks);
        List<KeyValuePair<int, string>> ValidateWTSTasks(List<WTSDSTask> wtsDSTasks);
        List<KeyValuePair<int, string>> CreateWTSTasksOnInitiation(List<WTSDSTask> wtsDSTasks);
        KeyValuePair<int, string> CreateWTSTask(Guid taskId);
        KeyValuePair<int, string> DeleteWTSTask(Guid taskId);
        KeyValuePair<int, string> ModifyWTSTask(Guid taskId);
        bool InsertTaskWithSchedule(TasksEntity taskentity);
        bool ExecuteTask(Guid taskId, TaskRunFilters runFilters);
        void CancelExecutedTask(int windowsProcessID);
    }
}
