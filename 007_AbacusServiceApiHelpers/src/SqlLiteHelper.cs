/*
 * Gives static wrappers over a shared SQLite helper instance for reads, scalars, inserts, updates
 * and deletes, and builds SELECT and COUNT text from a Criterion. Reads pass each reader row, or
 * the whole table, to a caller-supplied factory. Building a paged statement may run a count query
 * first and store the total on the criterion.
 */
using DalvoZa.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;

namespace Abacus.ServiceApi.Helpers
{
    /// <summary>
    /// Helper methods for querying the local SQLite store
    /// </summary>
    public static class SqlLiteHelper
    {
        /// <summary>
        /// Returns the first mapped record; when the result is null or empty it logs a warning and
        /// returns default(T).
        /// </summary>
        public static T Read<T>(string sql, Func<IDataReader, T> make, object[] parms = null)
        {
            var records = SqlLiteHelperUtil.Instance.ExecuteQueryNProcessDataReader<T>(make, sql, CommandType.Text, parms);
            if (records != null && records.Count > 0)
            {
                return records[0];
            }

            Trace.TraceWarning("No records fetched after executing the SP:{0}! Returning default object!", sql);
            return default(T);
        }

        /// <summary>
        /// A null result stays null; otherwise the records are copied into a new list, so a query
        /// with no rows gives an empty list.
        /// </summary>
        public static List<T> ReadList<T>(string sql, Func<IDataReader, T> make, object[] parms = null)
        {
            var records = SqlLiteHelperUtil.Instance.ExecuteQueryNProcessDataReader<T>(make, sql, CommandType.Text, parms);
            if (records == null)
            {
                return null;
            }
            return new List<T>(records);
        }

        public static DataTable ReadList(string sql, object[] parms = null)
        {
            return SqlLiteHelperUtil.Instance.ExecuteQueryNGetDataTable(sql, CommandType.Text, parms);
        }

        /// <summary>
        /// A null table returns null without calling make; the table is disposed on return, so make
        /// must copy out whatever it needs.
        /// </summary>
        public static List<T> ReadList<T>(string sql, Func<DataTable, List<T>> make, object[] parms = null)
        {
            using (DataTable table = ReadList(sql, parms))
            {
                List<T> items = null;
                if (table != null)
                {
                    items = make(table);
                }
                return items;
            }
        }

        public static int GetCount(string sql, CommandType commandType, object[] parms = null)
        {
            return Extensions.AsInt(GetScalar(sql, commandType, parms), 0);
        }

        public static object GetScalar(string sql, CommandType commandType, object[] parms = null)
        {
            return SqlLiteHelperUtil.Instance.ExecuteScalar(sql, commandType, parms);
        }

        /// <summary>
        /// Runs as a scalar query, so any value the statement selects, such as a new id, is
        /// returned to the caller.
        /// </summary>
        public static object Insert(string sql, object[] parms = null)
        {
            return SqlLiteHelperUtil.Instance.ExecuteScalar(sql, CommandType.Text, parms);
        }

        public static void Update(string sql, object[] parms = null)
        {
            bool succeeded = SqlLiteHelperUtil.Instance.ExecuteNonQuery(sql, CommandType.Text, parms);
            // A failure is only traced; nothing is thrown and the caller gets no sign of it.
            if (!succeeded)
            {
                Trace.TraceError("ExecuteNonQuery Failed for SQL:{0}!", sql);
            }
        }

        public static void Delete(string sql, object[] parms = null)
        {
            Update(sql, parms);
        }

        /// <summary>
        /// Deletes the rows of table whose column holds one of the comma-separated ids. Each id,
        /// trimmed of spaces and quotes, is bound as its own value inside IN.
        /// </summary>
        public static void DeleteIn(string table, string column, string ids)
        {
            // A null ids counts as empty, and empty entries between commas are dropped; when none
            // are left, the IN list is empty.
            string[] values = (ids ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            List<string> names = new List<string>();
            List<object> parms = new List<object>();
            for (int i = 0; i < values.Length; i++)
            {
                names.Add("@Id" + i);
                // Parameters alternate name and value: ids " 'a', "b" ,,c" gives @Id0, a, @Id1, b,
                // @Id2, c and IN (@Id0,@Id1,@Id2).
                parms.Add("@Id" + i);
                parms.Add(values[i].Trim().Trim('\'', '"').Trim());
            }
            Delete("DELETE FROM [" + table + "] WHERE  [" + column + "] IN (" + string.Join(",", names) + ")", parms.ToArray());
        }

        /// <summary>
        /// Builds the select statement for the criteria, paged when paging is requested
        /// </summary>
        public static string CreateSQLString(Criterion criteria, string tableName)
        {
            string sql = string.Empty;
            // A null criterion selects every column and skips the paging and where steps.
            string columns = criteria != null ? criteria.ColumnsSQL : "*";

            bool hasPaging = criteria != null && criteria.Paging != null;
            // The count runs only while RecordCount is 0 and a page size is set; the total is
            // written back, so a reused criterion skips the count.
            if (hasPaging && criteria.Paging.RecordCount == 0 && criteria.Paging.RecordsPerPage > 0)
            {
                string countSql = CreateSQLStringForRecordCount(criteria, tableName);
                criteria.Paging.RecordCount = Extensions.AsInt(GetScalar(countSql, CommandType.Text, (object[])criteria.ParmsSQL), 0);
            }

            if (hasPaging && criteria.Paging.IsPaged)
            {
                // Rows are 1-based: 25 per page at page 3 gives rows 25*2+1 = 51 through 75.
                int firstRow = criteria.Paging.RecordsPerPage * (criteria.Paging.PagePosition - 1) + 1;
                int lastRow = criteria.Paging.RecordsPerPage * criteria.Paging.PagePosition;
                // OrderByExpression goes straight into OVER(ORDER BY ...), so a paged criterion
                // needs one; here the where clause is always appended.
                sql = " SELECT " + columns + " FROM (SELECT " + columns + ", row_number() over(ORDER BY " + criteria.OrderByExpression + ") AS RowNum FROM " + tableName + " " + criteria.WhereExpressionSQL + ") rows WHERE RowNum BETWEEN " + Extensions.AsString((object)firstRow, "") + " AND " + lastRow.ToString();
            }
            else
            {
                sql = " SELECT " + columns + " FROM " + tableName + " ";
                if (criteria != null)
                {
                    // The where text is appended only when a non-empty parameter array comes with
                    // it.
                    if (!string.IsNullOrEmpty(criteria.WhereExpression) && (object[])criteria.Parms != null && ((object[])criteria.Parms).Length != 0)
                    {
                        sql += criteria.WhereExpressionSQL;
                    }
                    if (criteria.OrderByExpression.Length > 0)
                    {
                        sql = sql + " ORDER BY " + criteria.OrderByExpression;
                    }
                }
            }
            return sql;
        }

        /// <summary>
        /// Builds the count statement for the criteria
        /// </summary>
        public static string CreateSQLStringForRecordCount(Criterion criteria, string tableName)
        {
            // criteria must not be null here; the where rule matches the unpaged branch of
            // CreateSQLString.
            string sql = " SELECT COUNT(0) FROM " + tableName + " ";
            if (!string.IsNullOrEmpty(criteria.WhereExpression) && (object[])criteria.Parms != null && ((object[])criteria.Parms).Length != 0)
            {
                sql += criteria.WhereExpressionSQL;
            }
            return sql;
        }
    }
}
