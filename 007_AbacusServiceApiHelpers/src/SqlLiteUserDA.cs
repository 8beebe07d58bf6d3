/*
 * Keeps user records in the local SQLite table TR_DumpUser, keyed by UserId. A row is added only
 * if GetCount finds no row for that id. GetList returns rows oldest CreateDate first in chunks
 * whose size the caller sets. DeleteMultiple removes rows by UserId, and each public method logs
 * failures through LogHelper before rethrowing them.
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
    public class SqlLiteUserDA
    {
        /// <summary>
        /// Compares the argument against the userId column. A null or empty argument counts every
        /// row in TR_DumpUser instead.
        /// </summary>
        public int GetCount(string userId = "")
        {
            int returnedValue = 0;
            try
            {

                if (string.IsNullOrEmpty(userId))
                {
                    returnedValue = SqlLiteHelper.GetCount("select count(0) from TR_DumpUser", CommandType.Text);
                    return returnedValue;
                }

                #region  Query & Command & Params
                const string query = "SELECT count(0) FROM [TR_DumpUser] WHERE userId=@userId";
                var cmdParams = new object[] { "@userId", userId };

                returnedValue = SqlLiteHelper.GetCount(query, CommandType.Text, cmdParams);
                #endregion


            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "SqlLiteUserDA:GetCount : Failed.");
                throw ex;
            }

            return returnedValue;
        }

        /// <summary>
        /// Returns at most pushUserChunkCount rows in CreateDate order, each built by
        /// MakeDataTable.
        /// </summary>
        public List<DumpUserEntity> GetList(int pushUserChunkCount)
        {
            try
            {
                string query = "SELECT * FROM [TR_DumpUser] order by CreateDate LIMIT " + pushUserChunkCount;
                return SqlLiteHelper.ReadList(query, MakeDataTable);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "SqlLiteUserDA:Get : Failed.");
                throw ex;
            }

        }

        /// <summary>
        /// Returns true when the user row was written and false when GetCount already finds its
        /// UserId.
        /// </summary>
        public bool Insert(DumpUserEntity dumpUser)
        {
            var isCreated = false;
            try
            {
                // UserId is converted with AsString(""). An empty result would make GetCount count
                // the whole table, so the row would then be added only while the table is empty.
                if (GetCount(dumpUser.UserId.AsString("")) == 0)
                {
                    #region  Query & Command & Params

                    const string insertQuery = @"INSERT INTO [TR_DumpUser] (
            	    [UserId]  , 
                    [UserData]  , 
            	    [CreateDate]              
            	    )
                    VALUES (@UserId  , 
            	    @UserData  , 
                    @CreateDate
            	    )";

                    var cmdParams = Take(dumpUser);
                    SqlLiteHelper.Insert(insertQuery, cmdParams);

                    #endregion
                    isCreated = true;
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "SqlLiteUserDA:Insert : Failed.");
                throw;
            }

            return isCreated;
        }

        /// <summary>
        /// The userIds string is split on commas and each id is bound as its own value inside the IN list.
        /// </summary>
        public void DeleteMultiple(string userIds)
        {
            try
            {
                #region  Query & Command & Params

                SqlLiteHelper.DeleteIn("TR_DumpUser", "UserId", userIds);
                #endregion

            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "SqlLiteUserDA:Delete : Failed.");
                throw ex;
            }

        }

        private object[] Take(DumpUserEntity entity)
        {
            return new object[]
               {
                    "@UserId", entity.UserId, 
                    "@UserData", entity.UserData, 
                    "@CreateDate", entity.CreateDate 
               };
        }
        /// <summary>
        /// Maps a row to a user entity. A NULL UserId becomes Guid.Empty, a NULL UserData an empty
        /// string and a NULL CreateDate the current local time.
        /// </summary>
        private static Func<IDataReader, DumpUserEntity> MakeDataTable = reader => new DumpUserEntity
        {
            UserId = reader["UserId"] is DBNull ? Guid.Empty : reader["UserId"].AsGuid(),
            UserData = reader["UserData"] is DBNull ? string.Empty : reader["UserData"].AsString(""),
            CreateDate = reader["CreateDate"] is DBNull ? DateTime.Now : reader["CreateDate"].AsDateTime()
        };
    }
}
