using System;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.RPT
{
    /// <summary>
    /// Report configuration entity.
    /// </summary>
    [Serializable]
    public class DynamicReportConfigurationEntity : BaseEntity
    {
        /// <summary>
        /// Leaves every property at its default. ReportConfigID is set only through its property,
        /// because neither constructor assigns it.
        /// </summary>
        public DynamicReportConfigurationEntity()
        {

        }
        /// <summary>
        /// Initializes a new instance of the <see cref="DynamicReportConfigurationEntity"/> class.
        /// </summary>
        /// <param name="reportID"></param>
        /// <param name="displayName"></param>
        /// <param name="reportConfig"></param>
        /// <param name="status"></param>
        /// <param name="reportGeneratedDate"></param>
        /// <param name="reportGeneratedtitle"></param>
        public DynamicReportConfigurationEntity(Guid reportID, string displayName, string reportConfig, byte status,bool reportGeneratedDate,string reportGeneratedtitle)
        {
            this.ReportID = reportID;
            // The displayName argument is stored as ReportName.
            this.ReportName = displayName;
            this.ReportConfig = reportConfig;
            this.Status = status;
            this.ReportGeneratedDate = reportGeneratedDate;
            this.ReportGeneratedtitle = reportGeneratedtitle;
        }

        /// <summary>
        /// Gets or sets ReportConfigID.
        /// </summary>
        public Guid ReportConfigID { get; set; }

        /// <summary>
        /// Gets or sets ReportID.
        /// </summary>
        public Guid ReportID { get; set; }

        /// <summary>
        /// Gets or sets ReportName.
        /// </summary>
        public string ReportName { get; set; }

        /// <summary>
        /// Gets or sets ReportConfig.
        /// </summary>
        public string ReportConfig { get; set; }

        /// <summary>
        /// Gets or sets Status.
        /// </summary>
        public byte Status { get; set; }

        /// <summary>
        /// ReportGeneratedDate is a flag, not a date. It comes from the constructor's bool
        /// argument, alongside the title text.
        /// </summary>
        public bool ReportGeneratedDate { get; set; }
        public string ReportGeneratedtitle { get; set; }
    }

   
}
