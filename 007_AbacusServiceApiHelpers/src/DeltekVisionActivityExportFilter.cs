/*
 * Serializable filter that carries a target table, domain, database, user name and password, plus
 * a DataTable of activity rows for export.
 */
using System;
using System.Data;


namespace Abacus.ServiceApi.Helpers
{
    [Serializable()]
    public class DeltekVisionActivityExportFilter : BaseFilter
    {
        public string TableName { get; set; }
        public string DomainName { get; set; }
        public string DatabaseName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }        
        public DataTable ExportActivityDatatable { get; set; }  
    }
}
