/*
 * Serializable request that holds the inputs for building an activity report data set: the report
 * entity, a filter condition string, a session id and a DataTable of fleet equipment rows.
 */
using System;
using System.Data;
using DalvoZa.Business.Entity.RPT;
using DalvoZa.Common;
namespace Abacus.ServiceApi.Helpers
{
    [Serializable()]
    public class BuildActivityReportDataSetRequest : BaseFilter
    {
        public BuildActivityReportDataSetRequest()
        {
            
        }
        public ReportEntity report { get; set; }
        public string filterCondition { get; set; }
        public Guid SessionID { get; set; }  
        public DataTable fleetEqDt { get; set; }
        
    }
}
