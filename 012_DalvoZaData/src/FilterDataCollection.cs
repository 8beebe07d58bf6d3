/*
 * Defines two row shapes, one for filters and one for filter conditions, plus two List subclasses
 * that also enumerate as SqlDataRecord, so each list can be passed directly as a SQL Server
 * table-valued parameter. Enumerating either list streams one record per item, with column order
 * and types fixed by the SqlMetaData declared in its enumerator.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Server;
using System.Data;

namespace DalvoZa.Data
{
    public class ActivityFilterTemp 
    {
        public short FilterType { get; set; }
        public Guid GUIDValue { get; set; }
        public DateTime DateValue { get; set; }
        public int NumberValue { get; set; }
        public string StringValue { get; set; }
        public Guid FieldID { get; set; }
    }

    public class FilterConditionTemp
    {
        public short ConditionTypeID { get; set; }
        public short FilterType { get; set; }
    }

    /// <summary>
    /// List with an SqlDataRecord enumeration for table-valued parameters
    /// </summary>
    public class FilterDataCollection : List<ActivityFilterTemp>, IEnumerable<SqlDataRecord>
    {
        IEnumerator<SqlDataRecord> IEnumerable<SqlDataRecord>.GetEnumerator()
        {
            // A single record is created and then overwritten for every item, so a consumer has to
            // read each yielded record before moving to the next one. StringValue is declared as
            // varchar(510).
            SqlDataRecord rec = new SqlDataRecord(
                   new SqlMetaData("FilterType", SqlDbType.SmallInt),
                   new SqlMetaData("GUIDValue", SqlDbType.UniqueIdentifier),
                   new SqlMetaData("DateValue", SqlDbType.DateTime),
                   new SqlMetaData("NumberValue", SqlDbType.Int),
                   new SqlMetaData("StringValue", SqlDbType.VarChar, 510),
                   new SqlMetaData("FieldID", SqlDbType.UniqueIdentifier)
            );
            foreach (ActivityFilterTemp filter in this)
            {
                // Default values are sent as NULL: a FilterType or NumberValue of 0, an empty
                // Guid, DateTime.MinValue or a null string. For example, a filter with only
                // StringValue "x" set yields NULL in every other column.
                rec.SetSqlInt16(0, filter.FilterType != 0 ? (SqlInt16)filter.FilterType : SqlInt16.Null);
                rec.SetSqlGuid(1, filter.GUIDValue != Guid.Empty ? (SqlGuid)filter.GUIDValue : SqlGuid.Null);
                rec.SetSqlDateTime(2, filter.DateValue != DateTime.MinValue ? (SqlDateTime)filter.DateValue : SqlDateTime.Null);
                rec.SetSqlInt32(3, filter.NumberValue != 0 ? (SqlInt32)filter.NumberValue : SqlInt32.Null);
                rec.SetSqlString(4, filter.StringValue != null ? (SqlString)filter.StringValue : SqlString.Null);
                rec.SetSqlGuid(5, filter.FieldID != Guid.Empty ? (SqlGuid)filter.FieldID : SqlGuid.Null);
                yield return rec;
            }
        }
    }

    /// <summary>
    /// List with an SqlDataRecord enumeration for table-valued parameters
    /// </summary>
    public class FilterCondition : List<FilterConditionTemp>, IEnumerable<SqlDataRecord>
    {
        IEnumerator<SqlDataRecord> IEnumerable<SqlDataRecord>.GetEnumerator()
        {
            SqlDataRecord rec = new SqlDataRecord(
                   new SqlMetaData("FilterType", SqlDbType.SmallInt),
                   new SqlMetaData("ConditionTypeID", SqlDbType.SmallInt)                   
                   );
            foreach (FilterConditionTemp cond in this)  // Loop over the collection
            {
                // Uses the same mapping as the filter list: a zero FilterType or ConditionTypeID
                // is sent as NULL.
                rec.SetSqlInt16(0, cond.FilterType != 0 ? (SqlInt16)cond.FilterType : SqlInt16.Null);
                rec.SetSqlInt16(1, cond.ConditionTypeID != 0 ? (SqlInt16)cond.ConditionTypeID : SqlInt16.Null);
                yield return rec; 
            }
        }
    }
}
