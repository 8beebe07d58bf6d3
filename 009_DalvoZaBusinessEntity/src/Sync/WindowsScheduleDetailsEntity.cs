/*
 * Holds one sync schedule: its ID, a GroupIDs string, a name, a SyncTypes mode, a byte status, the
 * TaskSchedulesEntity, the run date and a SyncProcessStatus. The full constructor chains to the
 * empty one and sets these eight values. Enabled and IsWFHSync are not constructor parameters, so
 * they stay false unless assigned afterwards.
 */
using System;
using DalvoZa.Common;
using DalvoZa.Business.Entity.SM;

namespace DalvoZa.Business.Entity.Sync
{
    public class WindowsScheduleDetailsEntity :BaseEntity
    {
        public WindowsScheduleDetailsEntity()
        {
        }


        public WindowsScheduleDetailsEntity(int scheduleID, string groupIDs, string name, SyncTypes syncMode, byte status, TaskSchedulesEntity taskSchedules, DateTime syncRunUtcDate, SyncProcessStatus syncStatus) : this()
        {
            this.ScheduleID = scheduleID;
            this.GroupIDs = groupIDs;
            this.Name = name;
            this.SyncMode = syncMode;
            this.Status = status;
            this.TaskSchedules = taskSchedules;
            this.SyncRunUtcDate = syncRunUtcDate;
            this.SyncStatus = syncStatus;
        }


        public int ScheduleID
        {
            get;
            set;
        }


        /// <summary>
        /// Several IDs may share one string here; this class neither parses nor checks the content.
        /// </summary>
        public string GroupIDs
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// For UI Use only
        /// </summary>
        public SyncTypes SyncMode
        {
            get;
            set;
        }

        public byte Status
        {
            get;
            set;
        }

        /// <summary>
        /// Separate from the byte Status; neither value is derived from the other.
        /// </summary>
        public bool Enabled
        {
            get;
            set;
        }

        public bool IsWFHSync
        {
            get;
            set;
        }

        public TaskSchedulesEntity TaskSchedules
        {
            get;
            set;
        }

        /// <summary>
        /// The setter does not check or convert DateTime.Kind, so callers must supply a UTC value
        /// themselves.
        /// </summary>
        public DateTime SyncRunUtcDate
        {
            get;
            set;
        }

        public SyncProcessStatus SyncStatus
        {
            get;
            set;
        }
    }
}
