/*
 * Queues document control records in the local SQLite table TR_DumpDocumentControl, keyed by Id,
 * and hands them back in CreateDate order in chunks whose size the caller chooses. Insert checks
 * GetCount for the Id before writing, and DeleteMultiple removes processed rows by Id. Each public
 * method logs a failure through LogHelper and rethrows it.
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
    public class SqlLiteDocumentControlDA
    {
        /// <summary>
        /// Counts all rows when the argument is null or empty, and otherwise only the rows whose Id
        /// equals it. Insert treats a result of zero as "not yet queued".
        /// </summary>
        public int GetCount(string documentControlId = "")
        {
            int returnedValue = 0;
            try
            {

                if (string.IsNullOrEmpty(documentControlId))
                {
                    returnedValue = SqlLiteHelper.GetCount("select count(0) from TR_DumpDocumentControl", CommandType.Text);
                    return returnedValue;
                }

                #region  Query & Command & Params
                const string query = "SELECT count(0) FROM [TR_DumpDocumentControl] WHERE Id=@DocumentControlId";
                var cmdParams = new object[] { "@DocumentControlId", documentControlId };

                returnedValue = SqlLiteHelper.GetCount(query, CommandType.Text, cmdParams);
                #endregion


            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "SqlLiteDocumentControlDA:GetCount : Failed.");
                throw ex;
            }

            return returnedValue;
        }

        /// <summary>
        /// Reads at most pushDocumentControlChunkCount rows, earliest CreateDate first. No
        /// parameters are bound; the count goes into LIMIT as text.
        /// </summary>
        public List<DumpDocumentControlEntity> GetList(int pushDocumentControlChunkCount)
        {
            try
            {
                string query = "SELECT * FROM [TR_DumpDocumentControl] order by CreateDate LIMIT " + pushDocumentControlChunkCount;
                return SqlLiteHelper.ReadList(query, MakeDataTable);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "SqlLiteDocumentControlDA:Get : Failed.");
                throw ex;
            }

        }

        /// <summary>
        /// Returns true after writing the row and false when a row with the same Id string already
        /// exists; errors are logged and rethrown unchanged.
        /// </summary>
        public bool Insert(DumpDocumentControlEntity dumpDocumentControl)
        {
            var isCreated = false;
            try
            {
                // The Id is turned into a string with AsString(""). If that string is empty,
                // GetCount switches to a whole-table count, so the row would then be written only
                // while the table is empty.
                if (GetCount(dumpDocumentControl.Id.AsString("")) == 0)
                {
                    #region  Query & Command & Params

                    const string insertQuery = @"INSERT INTO [TR_DumpDocumentControl] (
            	    [Id]  , 
                    [Data]  , 
            	    [CreateDate]              
            	    )
                    VALUES (@Id  , 
            	    @Data  , 
                    @CreateDate
            	    )";

                    var cmdParams = Take(dumpDocumentControl);
                    SqlLiteHelper.Insert(insertQuery, cmdParams);

                    #endregion
                    isCreated = true;
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "SqlLiteDocumentControlDA:Insert : Failed.");
                throw;
            }

            return isCreated;
        }

        /// <summary>
        /// Each comma-separated id in documentControlIds is bound as its own value inside the IN list.
        /// </summary>
        public void DeleteMultiple(string documentControlIds)
        {
            try
            {
                #region  Query & Command & Params

                SqlLiteHelper.DeleteIn("TR_DumpDocumentControl", "Id", documentControlIds);
                #endregion

            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "SqlLiteDocumentControlDA:Delete : Failed.");
                throw ex;
            }

        }

        private object[] Take(DumpDocumentControlEntity entity)
        {
            return new object[]
               {
                    "@Id", entity.Id, 
                    "@Data", entity.Data, 
                    "@CreateDate", entity.CreateDate 
               };
        }
        /// <summary>
        /// Builds one entity per row. Guid.Empty, an empty string and the current local time stand
        /// in for a NULL Id, Data and CreateDate.
        /// </summary>
        private static Func<IDataReader, DumpDocumentControlEntity> MakeDataTable = reader => new DumpDocumentControlEntity
        {
            Id = reader["Id"] is DBNull ? Guid.Empty : reader["Id"].AsGuid(),
            Data = reader["Data"] is DBNull ? string.Empty : reader["Data"].AsString(""),
            CreateDate = reader["CreateDate"] is DBNull ? DateTime.Now : reader["CreateDate"].AsDateTime()
        };
    }
}
