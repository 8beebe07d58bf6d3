/*
 * Serializable request that carries a DataSet to format, a flag marking activity exports and a
 * date format string.
 */
using System;
using System.Data;


namespace Abacus.ServiceApi.Helpers
{
    [Serializable()]
    public class FormatGridDataRequest : BaseFilter
    {
        public FormatGridDataRequest()
        {
            
        }
        public DataSet ds { get; set; }
        public bool isActivityExport { get; set; }
        public string strdateformat { get; set; }
    }
}
