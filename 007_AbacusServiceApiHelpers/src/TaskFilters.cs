using DalvoZa.Business.Entity.SM;
using DalvoZa.Common;
using System.Collections.Generic;
using System;


namespace Abacus.ServiceApi.Helpers
{
    /// <summary>
    /// Added for Task filter parameters
    /// </summary>
    [Serializable()]
    public class TaskFilters : BaseFilter
    {
        /// <summary>
        /// Gets or sets the scheduled.
        /// </summary>
        /// <value>
        /// The scheduled.
        /// </value>
        public bool IsScheduled { get; set; }

        /// <summary>
        /// Gets or sets the task identifier.
        /// </summary>
        /// <value>
        /// The task identifier.
        /// </value>
        public Guid TaskId { get; set; } = Guid.Empty;

        /// <summary>
        /// Gets or sets the device identifier.
        /// </summary>
        /// <value>
        /// The device identifier.
        /// </value>
        public Guid DeviceId { get; set; } = Guid.Empty;


        /// <summary>
        /// Gets or sets the equipment identifier.
        /// </summary>
        /// <value>
        /// The equipment identifier.
        /// </value>
        public Guid EquipmentID { get; set; } = Guid.Empty;

        /// <summary>
        /// Gets or sets the is schedule required.
        /// </summary>
        /// <value>
        /// The is schedule required.
        /// </value>
        public bool IsScheduleRequired { get; set; }


        /// <summary>
        /// Gets or sets the task schedule status.
        /// </summary>
        /// <value>
        /// The task schedule status.
        /// </value>
        public TaskScheduleStatus TaskScheduleStatus { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [increment retry count].
        /// </summary>
        /// <value>
        /// <c>true</c> if [increment retry count]; otherwise, <c>false</c>.
        /// </value>
        public bool IncrementRetryCount { get; set; }


        /// <summary>
        /// Gets or sets the task run status.
        /// </summary>
        /// <value>
        /// The task run status.
        /// </value>
        public TaskRunStatus TaskRunStatus { get; set; }


        /// <summary>
        /// Gets or sets the wtsds tasks.
        /// </summary>
        /// <value>
        /// The wtsds tasks.
        /// </value>
        public List<WTSDSTask> WTSDSTasks { get; set; }

        /// <summary>
        /// Gets or sets the task run filters.
        /// </summary>
        /// <value>
        /// The task run filters.
        /// </value>
        public TaskRunFilters TaskRunFilters { get; set; }

        /// <summary>
        /// Gets or sets the task entity.
        /// </summary>
        /// <value>
        /// The task entity.
        /// </value>
        public TasksEntity TaskEntity { get; set; }

        /// <summary>
        /// No constructor sets this, so it keeps the enum's zero value unless assigned.
        /// </summary>
        public TaskRunHistoryStatus TaskRunHistoryStatus { get; set; }

        /// <summary>
        /// This is null unless set.
        /// </summary>
        public string ExportMessage { get; set; }


        /// <summary>
        /// Initializes a new instance of the <see cref="TaskFilters"/> class.
        /// </summary>
        public TaskFilters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TaskFilters"/> class.
        /// </summary>
        /// <param name="taskId">The task identifier.</param>
        public TaskFilters(Guid taskId)
        {
            // Each constructor sets only its own arguments. TaskId, DeviceId and EquipmentID
            // otherwise stay Guid.Empty, the bools false, the enums zero, and the lists and
            // entities null.
            TaskId = taskId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TaskFilters"/> class.
        /// </summary>
        /// <param name="isScheduled">if set to <c>true</c> [is scheduled].</param>
        public TaskFilters(bool isScheduled)
        {
            // A bool argument picks this overload, leaving TaskId as Guid.Empty.
            IsScheduled = isScheduled;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TaskFilters"/> class.
        /// </summary>
        /// <param name="taskId">The task identifier.</param>
        /// <param name="isScheduleRequired">if set to <c>true</c> [is schedule required].</param>
        public TaskFilters(Guid taskId, bool isScheduleRequired)
        {
            // IsScheduleRequired is separate from IsScheduled; this constructor leaves IsScheduled
            // false.
            TaskId = taskId;
            IsScheduleRequired = isScheduleRequired;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TaskFilters"/> class.
        /// </summary>
        /// <param name="taskRunStatus">The task run status.</param>
        public TaskFilters(TaskRunStatus taskRunStatus)
        {
            // The literal 0 converts implicitly to an enum, so new TaskFilters(0) resolves to this
            // overload.
            TaskRunStatus = taskRunStatus;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TaskFilters"/> class.
        /// </summary>
        /// <param name="taskId">The task identifier.</param>
        /// <param name="taskScheduleStatus">The task schedule status.</param>
        /// <param name="incrementRetryCount">if set to <c>true</c> [increment retry count].</param>
        public TaskFilters(Guid taskId, TaskScheduleStatus taskScheduleStatus, bool incrementRetryCount)
        {
            // DeviceId, EquipmentID and TaskRunStatus keep their defaults here.
            TaskId = taskId;
            TaskScheduleStatus = taskScheduleStatus;
            IncrementRetryCount = incrementRetryCount;
        }



    }
}
