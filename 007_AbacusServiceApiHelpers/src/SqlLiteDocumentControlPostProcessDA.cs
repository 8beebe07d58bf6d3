/*
 * Keeps post-process records for document controls in the local SQLite table
 * TR_DumpDocumentControlPostProcess, keyed by Id. Insert writes a row only after GetCount finds no
 * existing row for that Id. GetList returns the oldest rows by CreateDate in chunks of a
 * caller-set size, and DeleteMultiple removes them by Id once handled. Failures in each public
 * method are logged through LogHelper and rethrown.
 */
using DalvoZa.Business.Entity;
using DalvoZa.Business.Entity.TR;
using DalvoZa.Common;
using DalvoZa.LogManagement;
using System;
using System.Collections.Generic;
using System.Data;


namespace Abacus.ServiceApi.Helpers
{
    public class SqlLiteDocumentControlPostProcessDA
    {
        /// <summary>
        /// With a null or empty argument this counts the whole table; with an id it counts the rows
        /// whose Id matches, which Insert uses as its duplicate test.
        /// </summary>
        public int GetCount(string documentControlPostProcessId = "")
        {
            int returnedValue = 0;
            try
            {

                if (string.IsNullOrEmpty(documentControlPostProcessId))
                {
                    returnedValue = SqlLiteHelper.GetCount("select count(0) from TR_DumpDocumentControlPostProcess", CommandType.Text);
                    return returnedValue;
                }

                #region  Query & Command & Params
                const string query = "SELECT count(0) FROM [TR_DumpDocumentControlPostProcess] WHERE Id=@DocumentControlPostProcessId";
                var cmdParams = new object[] { "@DocumentControlPostProcessId", documentControlPostProcessId };

                returnedValue = SqlLiteHelper.GetCount(query, CommandType.Text, cmdParams);
                #endregion


            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "SqlLiteDocumentControlPostProcessDA:GetCount : Failed.");
                throw ex;
            }

            return returnedValue;
        }

        /// <summary>
        /// Returns up to pushDocumentControlPostProcessChunkCount rows, oldest CreateDate first.
        /// For example, a value of 100 yields at most 100 entities built by MakeDataTable.
        /// </summary>
        public List<DumpDocumentControlPostProcessEntity> GetList(int pushDocumentControlPostProcessChunkCount)
        {
            try
            {
                string query = "SELECT * FROM [TR_DumpDocumentControlPostProcess] order by CreateDate LIMIT " + pushDocumentControlPostProcessChunkCount;
                return SqlLiteHelper.ReadList(query, MakeDataTable);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "SqlLiteDocumentControlPostProcessDA:Get : Failed.");
                throw ex;
            }

        }

        /// <summary>
        /// Returns true when the row was inserted and false when GetCount already reports a row for
        /// the same Id string.
        /// </summary>
        public bool Insert(DumpDocumentControlPostProcessEntity dumpDocumentControlPostProcess)
        {
            var isCreated = false;
            try
            {
                // The Id string comes from AsString(""). An empty string would make GetCount count
                // every row, so the write would then proceed only while the table is empty.
                if (GetCount(dumpDocumentControlPostProcess.Id.AsString("")) == 0)
                {
                    #region  Query & Command & Params

                    const string insertQuery = @"INSERT INTO [TR_DumpDocumentControlPostProcess] (
            	    [Id]  , 
                    [Data]  , 
            	    [CreateDate]              
            	    )
                    VALUES (@Id  , 
            	    @Data  , 
                    @CreateDate
            	    )";

                    // Take supplies the values in the same name/value layout that the other
                    // queries in this class use.
                    var cmdParams = Take(dumpDocumentControlPostProcess);
                    SqlLiteHelper.Insert(insertQuery, cmdParams);

                    #endregion
                    isCreated = true;
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "SqlLiteDocumentControlPostProcessDA:Insert : Failed.");
                throw;
            }

            return isCreated;
        }

        /// <summary>
        /// The comma-separated documentControlPostProcessIds string is split and each id is bound as its own value inside the IN list.
        /// </summary>
        public void DeleteMultiple(string documentControlPostProcessIds)
        {
            try
            {
                #region  Query & Command & Params

                SqlLiteHelper.DeleteIn("TR_DumpDocumentControlPostProcess", "Id", documentControlPostProcessIds);
                #endregion

            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "SqlLiteDocumentControlPostProcessDA:Delete : Failed.");
                throw ex;
            }

        }

        private object[] Take(DumpDocumentControlPostProcessEntity entity)
        {
            return new object[]
               {
                    "@Id", entity.Id, 
                    "@Data", entity.Data, 
                    "@CreateDate", entity.CreateDate 
               };
        }
        /// <summary>
        /// Converts a reader row into an entity. A NULL Id becomes Guid.Empty, a NULL Data an empty
        /// string and a NULL CreateDate the current local time.
        /// </summary>
        private static Func<IDataReader, DumpDocumentControlPostProcessEntity> MakeDataTable = reader => new DumpDocumentControlPostProcessEntity
        {
            Id = reader["Id"] is DBNull ? Guid.Empty : reader["Id"].AsGuid(),
            Data = reader["Data"] is DBNull ? string.Empty : reader["Data"].AsString(""),
            CreateDate = reader["CreateDate"] is DBNull ? DateTime.Now : reader["CreateDate"].AsDateTime()
        };
    }
}
