/*
 * Stores activity records in the local SQLite table TR_DumpActivity and reads them back in bounded
 * chunks ordered by date, all through SqlLiteHelper calls. Insert first asks GetCount whether the
 * reference already has a row and skips the write if it does. DeleteMultiple removes rows by
 * ActivityId once a caller has finished with them. ClearDumpDB goes straight to SqlLiteHelperUtil
 * to swap in a fresh database file. Each public method logs a failure through LogHelper and then
 * rethrows it, so callers still see the exception.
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
    public class SqlLiteActivityDA
    {
        /// <summary>
        /// Returns the number of TR_DumpActivity rows. With the default empty argument it counts
        /// the whole table; otherwise it counts only rows whose ActivityReference equals the
        /// argument. Insert treats a zero from the filtered form as a new reference.
        /// </summary>
        public int GetCount(string activityReference = "")
        {
            int returnedValue = 0;
            try
            {

                // Null and empty both take this branch, so GetCount(null) and GetCount("") give
                // the same whole-table count.
                if (string.IsNullOrEmpty(activityReference))
                {
                    returnedValue = SqlLiteHelper.GetCount("select count(0) from TR_DumpActivity", CommandType.Text);
                    return returnedValue;
                }

                #region  Query & Command & Params
                const string query = "SELECT count(0) FROM [TR_DumpActivity] WHERE ActivityReference=@activityReference";
                // Parameters are passed as a flat array of alternating names and values, here a
                // single pair.
                var cmdParams = new object[] { "@activityReference", activityReference };

                returnedValue = SqlLiteHelper.GetCount(query, CommandType.Text, cmdParams);
                #endregion


            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "SqlLiteActivityDA:GetCount : Failed.");
                throw ex;
            }

            return returnedValue;
        }

        /// <summary>
        /// Returns up to pushActivityChunkCount rows of the given Type, earliest ActivityDate
        /// first, each mapped by MakeDataTable. For example, a chunk count of 50 with type 2 reads
        /// the 50 earliest rows that have Type = 2.
        /// </summary>
        public List<DumpActivityEntity> GetList(int pushActivityChunkCount, int type)
        {
            try
            {

                #region Query & Parms
                // Only Type is bound as a parameter; the chunk count is an int appended as text
                // after LIMIT.
                string query = "SELECT * FROM [TR_DumpActivity] WHERE Type=@Type order by ActivityDate LIMIT " + pushActivityChunkCount;
                var cmdParams = new object[] { "@Type", type };
                #endregion

                return SqlLiteHelper.ReadList(query, MakeDataTable, cmdParams);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "SqlLiteActivityDA:Get : Failed.");
                throw ex;
            }

        }

        /// <summary>
        /// Returns true when a row was written and false when a row with the same ActivityReference
        /// already exists. Failures are logged and rethrown with their original stack trace.
        /// </summary>
        public bool Insert(DumpActivityEntity dumpActivity)
        {
            var isCreated = false;
            try
            {
                // A null or empty reference makes GetCount count the whole table. Such a record is
                // therefore queued without the duplicate check.
                if (string.IsNullOrEmpty(dumpActivity.ActivityReference) || GetCount(dumpActivity.ActivityReference) == 0)
                {
                    #region  Query & Command & Params

                    const string insertQuery = @"INSERT INTO [TR_DumpActivity] (
            	    [ActivityId],
                    [ActivityReference],
                    [ActivityData], 
            	    [ActivityDate],
                    [Type]
            	    )
                    VALUES (@ActivityId,
                    @ActivityReference,
            	    @ActivityData, 
                    @ActivityDate,
                    @Type
            	    )";

                    // Take builds the five name/value pairs whose names match the placeholders in
                    // the VALUES list.
                    var cmdParams = Take(dumpActivity);
                    SqlLiteHelper.Insert(insertQuery, cmdParams);

                    #endregion
                    isCreated = true;
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "SqlLiteActivityDA:Insert : Failed.");
                throw;
            }

            return isCreated;
        }

        /// <summary>
        /// The actIds string is split on commas and each id is bound as its own value inside the IN list.
        /// </summary>
        public void DeleteMultiple(string actIds)
        {
            try
            {
                #region  Query & Command & Params

                SqlLiteHelper.DeleteIn("TR_DumpActivity", "ActivityId", actIds);
                #endregion

            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "SqlLiteActivityDA:Delete : Failed.");
                throw ex;
            }

        }
        /// <summary>
        /// Returns the result of SqlLiteHelperUtil.ClearDB: true when a database file existed and a
        /// new one was created in its place, false when there was no file. Reading Instance first
        /// creates the database if no instance exists yet and the file is missing, so in that case
        /// ClearDB then finds a file to archive.
        /// </summary>
        public bool ClearDumpDB()
        {
            try
            {
                return SqlLiteHelperUtil.Instance.ClearDB();
            }
            catch (Exception exp)
            {
                LogHelper.LogException(exp, "SqlLiteActivityDA:ClearDumpDB : Failed.");
                throw exp;
            }
        }

        /// <summary>
        /// Flattens the entity into name/value pairs for the INSERT; each name must match a
        /// placeholder in the query text.
        /// </summary>
        private object[] Take(DumpActivityEntity entity)
        {
            return new object[]
               {
                    "@ActivityId", entity.ActivityId, 
                    "@ActivityReference", entity.ActivityReference,
                    "@ActivityData", entity.ActivityData, 
                    "@ActivityDate", entity.ActivityDate, 
                    "@Type", entity.Type 
               };
        }
        /// <summary>
        /// Maps one reader row to an entity and substitutes defaults for SQL NULL: Guid.Empty for
        /// ActivityId, an empty string for ActivityData, the current local time for ActivityDate
        /// and 0 for Type.
        /// </summary>
        private static Func<IDataReader, DumpActivityEntity> MakeDataTable = reader => new DumpActivityEntity
        {
            ActivityId = reader["ActivityId"] is DBNull ? Guid.Empty : reader["ActivityId"].AsGuid(),
            ActivityData = reader["ActivityData"] is DBNull ? string.Empty : reader["ActivityData"].AsString(""),
            ActivityDate = reader["ActivityDate"] is DBNull ? DateTime.Now : reader["ActivityDate"].AsDateTime(),
            Type = reader["Type"] is DBNull ? 0 : reader["Type"].AsInt(0)
        };
    }
}
