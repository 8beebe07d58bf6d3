using System;

namespace Abacus.ServiceApi.Helpers
{
    /// <summary> Service entity which holds the report filters </summary>
    [Serializable]
    public class ReportFilters : BaseFilter
    {
        /// <summary> Report filter constructor </summary>
        public ReportFilters() { }
        /// <summary> Report filter constructor </summary>
        /// <param name="taskID">task id</param>
        public ReportFilters(Guid taskID, DateTime startDate, DateTime endDate) { this.TaskID = taskID; this.StartDate = startDate; this.EndDate = endDate; }
        /// <summary> Get/Set Task ID </summary>        
        public Guid TaskID { get; set; }
        /// <summary> Get/Set Start Date </summary>        
        public DateTime StartDate { get; set; }
        /// <summary> Get/Set End Date </summary>        
        public DateTime EndDate { get; set; }
    }
}
