/*
 * Hold stored procedure names with their inputs: ImportSPParam names a table-type parameter and
 * its type plus extra SqlParameters, and ExportSPParam adds a date range and a billing level.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

namespace AbacusSync.Entities
{
    public class ImportSPParam
    {
        /// <summary>
        /// The parameter name comes before the type name in the argument list; ExtraParams starts
        /// empty.
        /// </summary>
        public ImportSPParam(string spName, string dataTypeParamName, string dataTypeName)
        {
            SPName = spName;
            DataTypeName = dataTypeName;
            DataTypeParamName = dataTypeParamName;

            ExtraParams = new List<SqlParameter>();
        }

        public string SPName { get; set; }
        public string DataTypeName { get; set; }
        public string DataTypeParamName { get; set; }

        public List<SqlParameter> ExtraParams { get; set; }
    }

    public class ExportSPParam
    {
        /// <summary>
        /// Only the name is set; the dates default to DateTime.MinValue and BillingFieldLevel to 0.
        /// </summary>
        public ExportSPParam(string spName)
        {
            SPName = spName;
        }

        public string SPName { get; set; }
        public System.DateTime StartDateFilter { get; set; }
        public System.DateTime EndDateFilter { get; set; }
        public int BillingFieldLevel { get; set; }
    }
}
