using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.SM
{
    /// <summary>
    /// Parsing status of a job or import run, carried as the "jobparsingstatus" element; the
    /// server fills it, nothing on this side reads a member.
    /// </summary>
    [Serializable]
    public class TaskParsingStatus
    {
    }

    /// <summary>
    /// Filters of one task run; the run is picked by its session id.
    /// </summary>
    [Serializable]
    public class TaskRunFilters
    {
        public Guid? RunJobSessionId { get; set; }
    }

    /// <summary>
    /// Run status of a task, passed to and returned by the scheduler service as it is.
    /// </summary>
    [Serializable]
    public class TaskRunStatus
    {
    }

    /// <summary>
    /// Device part of a task, stored as XML text in TasksEntity.DeviceInfo.
    /// </summary>
    [Serializable]
    [XmlRoot("deviceinfo")]
    public class TaskDeviceEntity
    {
    }

    /// <summary>
    /// Import job of a task, stored as XML text in TasksEntity.TaskPullJobText (the counterpart of
    /// the export job's TaskPushJobEntity).
    /// </summary>
    [Serializable]
    [XmlRoot("importjobinfo")]
    public class TaskPullJobEntity
    {
    }

    /// <summary>
    /// Status answers of the import and push job services.
    /// </summary>
    [Serializable]
    public class ResponseStatusList
    {
    }

    /// <summary>
    /// Answer of the service for one activity it was sent.
    /// </summary>
    [Serializable]
    public class ResponseActivityStatus
    {
    }

    [Serializable]
    public class ResponseActivityStatusList : List<ResponseActivityStatus>
    {
    }
}
