using System;
using System.Data;
using DalvoZa.Business.Entity.SM;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.RPT
{
    /// <summary>
    /// Report entity.
    /// </summary>
    [Serializable]
    public class ReportEntity : BaseEntity
    {
        /// <summary>
        /// Leaves every property at its default. Task, Category, TaskSchedules and ReportDataSource
        /// are never set by either constructor and stay null until assigned.
        /// </summary>
        public ReportEntity()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ReportEntity"/> class.
        /// </summary>
        public ReportEntity(Guid reportID, Guid categoryID, int sequence, string displayName,
            ReportFilterEntity filterCriteria, string dBQuery, Guid? taskID, bool schedule, DateTime createDateUtc, DateTime lastModifiedUtc, byte status)
        {
            // The dBQuery argument is not stored on any property of this entity. ReportFileName
            // and IsDefault are also left at their defaults.
            this.ReportID = reportID;
            this.CategoryID = categoryID;
            this.Sequence = sequence;
            this.DisplayName = displayName;
            // The filter object is stored by reference and is shared with the caller.
            this.FilterCriteria = filterCriteria;
            this.TaskID = taskID;
            this.Schedule = schedule;
            this.CreateDateUtc = createDateUtc;
            // LastModifiedUtc is nullable on this entity. It always has a value after this
            // constructor, but it stays null when the parameterless constructor is used.
            this.LastModifiedUtc = lastModifiedUtc;
            this.Status = status;
        }

        /// <summary>
        /// Gets or sets ReportID.
        /// </summary>
        public Guid ReportID { get; set; }

        /// <summary>
        /// Gets or sets CategoryID.
        /// </summary>
        public Guid CategoryID { get; set; }

        /// <summary>
        /// Gets or sets Sequence.
        /// </summary>
        public int Sequence { get; set; }

        /// <summary>
        /// Gets or sets DisplayName.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets FilterCriteria.
        /// </summary>
        public ReportFilterEntity FilterCriteria { get; set; }

        /// <summary>
        /// Gets or sets TaskID.
        /// </summary>
        public Guid? TaskID { get; set; }

        /// <summary>
        /// Gets or sets Schedule.
        /// </summary>
        public bool Schedule { get; set; }

        /// <summary>
        /// Gets or sets CreateDateUtc.
        /// </summary>
        public DateTime CreateDateUtc { get; set; }

        /// <summary>
        /// Gets or sets LastModifiedUtc.
        /// </summary>
        public DateTime? LastModifiedUtc { get; set; }

        /// <summary>
        /// Gets or sets Status.
        /// </summary>
        public byte Status { get; set; }

        /// <summary>
        /// Gets or sets Task.
        /// </summary>
        public TasksEntity Task { get; set; }

        /// <summary>
        /// Gets or sets Category.
        /// </summary>
        public ReportCategoriesEntity Category { get; set; }

        /// <summary>
        /// Gets or sets Task Schedule entity.
        /// </summary>
        public TaskSchedulesEntity TaskSchedules { get; set; }

        /// <summary>
        /// Gets or sets ReportFileName.
        /// </summary>
        public string ReportFileName { get; set; }

        /// <summary>
        /// Gets or sets IsDefault.
        /// </summary>
        public bool IsDefault { get; set; }

        /// <summary>
        /// Gets or sets ReportDataSource.
        /// </summary>
        public DataSet ReportDataSource { get; set; }
    }
}
