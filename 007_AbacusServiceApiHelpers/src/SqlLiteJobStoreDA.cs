/*
 * Keeps job records in the local SQLite table TR_DumpJobstore as a queue to be sent in chunks.
 * Insert first calls GetCount with the entity's id and writes a row only when that count is 0, so
 * a repeated id returns false instead of adding a duplicate. GetList reads the oldest rows by
 * CreateDate, up to a chunk size, without removing them. A caller must therefore pass the sent ids
 * to DeleteMultiple, or the same rows come back on the next read. Every method logs a failure
 * through LogHelper and then rethrows it.
 */
using System;
using System.Collections.Generic;
using DalvoZa.Business.Entity.TR;
using System.Data;
using DalvoZa.Common;
using DalvoZa.LogManagement;

namespace Abacus.ServiceApi.Helpers
{
    public class SqlLiteJobStoreDA
    {
        /// <summary>
        /// Maps one reader row to an entity. A NULL id becomes Guid.Empty, NULL data becomes an
        /// empty string, and a NULL CreateDate becomes the read time.
        /// </summary>
        private static Func<IDataReader, DumpJobstoreEntity> MakeDataTable = reader => new DumpJobstoreEntity
        {
            JobstoreId = (reader["JobstoreId"] is DBNull ? Guid.Empty : reader["JobstoreId"].AsGuid()),
            JobstoreData = (reader["JobstoreData"] is DBNull ? string.Empty : reader["JobstoreData"].AsString()),
            CreateDate = (reader["CreateDate"] is DBNull ? DateTime.Now : reader["CreateDate"].AsDateTime())
        };
        public int GetCount(string jobstoreId = "")
        {
            int count;
            try
            {
                if (string.IsNullOrEmpty(jobstoreId))
                {
                    // With no id, the whole table is counted. count(0) counts every row because
                    // the literal 0 is never NULL.
                    return count = SqlLiteHelper.GetCount("select count(0) from TR_DumpJobstore", CommandType.Text, null);
                }
                string cmdText = "SELECT count(0) FROM [TR_DumpJobstore] WHERE jobstoreId=@JobstoreId";
                // Parameters are passed as a flat array of alternating names and values, so its
                // length is always twice the number of parameters.
                object[] pram = new object[2]
                {
                        "@JobstoreId",
                        jobstoreId
                };
                count = SqlLiteHelper.GetCount(cmdText, CommandType.Text, pram);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "SqlLiteJobStoreDA:GetCount : Failed.");
                throw ex;
            }
            return count;
        }

        public List<DumpJobstoreEntity> GetList(int pushJobstoreChunkCount)
        {
            List<DumpJobstoreEntity> lst;
            try
            {
                // The chunk count is formatted straight into LIMIT. In SQLite, LIMIT 0 returns no
                // rows and a negative limit returns all of them.
                lst = SqlLiteHelper.ReadList(string.Format("SELECT * FROM [TR_DumpJobstore] order by CreateDate LIMIT {0}", pushJobstoreChunkCount), MakeDataTable, null);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "SqlLiteJobStoreDA:Get : Failed.");
                throw ex;
            }
            return lst;
        }

        public bool Insert(DumpJobstoreEntity dumpJobStore)
        {
            bool Status = false;
            try
            {
                // The entity's Guid is turned into text with AsString for the lookup, so the
                // duplicate check only matches rows whose stored id has that same text form.
                if (this.GetCount(dumpJobStore.JobstoreId.AsString()) == 0)
                {
                    SqlLiteHelper.Insert(string.Concat(new string[]
                    {
                        "INSERT INTO [TR_DumpJobstore] (\r\n            \t    [JobstoreId]  , \r\n                    [JobstoreData]  , \r\n            \t    [CreateDate]              \r\n            \t    )\r\n                    VALUES (@JobstoreId  , \r\n            \t    @JobstoreData  , \r\n                    @CreateDate\r\n            \t    )"
                    }), this.Take(dumpJobStore));
                    Status = true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "SqlLiteJobStoreDA:Insert : Failed.");
                throw;
            }
            return Status;
        }

        /// <summary>
        /// Removes sent rows. The comma-separated jobstoreIds string is split and each id is bound
        /// as its own parameter value inside IN.
        /// </summary>
        public void DeleteMultiple(string jobstoreIds)
        {
            try
            {
                SqlLiteHelper.DeleteIn("TR_DumpJobstore", "JobstoreId", jobstoreIds);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "SqlLiteJobStoreDA:Delete : Failed.");
                throw ex;
            }
        }

        /// <summary>
        /// CreateDate is bound to DateTime.Now rather than entity.CreateDate, so the queue order
        /// GetList sees follows the time each row was inserted.
        /// </summary>
        private object[] Take(DumpJobstoreEntity entity)
        {
            return new object[6]
            {
                    "@JobstoreId",
                    entity.JobstoreId,
                    "@JobstoreData",
                    entity.JobstoreData,
                    "@CreateDate",
                    DateTime.Now
            };
        }
    }
}
