/*
 * Keeps scan history records in the local SQLite table TR_DumpScanHistory as a queue that is sent
 * in chunks. Insert calls GetCount with the entity's id and adds a row only when no row with that
 * id exists, returning true only in that case. GetList reads the oldest rows by CreateDate, up to
 * a chunk size, and leaves them in place until DeleteMultiple removes the sent ids. Without that
 * delete, the next read returns the same rows. Each method logs a failure through LogHelper before
 * rethrowing it.
 */
using System;
using System.Collections.Generic;
using DalvoZa.Business.Entity.TR;
using System.Data;
using DalvoZa.Common;
using DalvoZa.LogManagement;

namespace Abacus.ServiceApi.Helpers
{
    public class SqlLiteScanHistoryDA
    {
        /// <summary>
        /// Maps one reader row to an entity, turning a NULL id into Guid.Empty, NULL data into an
        /// empty string, and a NULL CreateDate into the current time.
        /// </summary>
        private static Func<IDataReader, DumpScanHistoryEntity> MakeDataTable = reader => new DumpScanHistoryEntity
        {
            ScanHistoryId = (reader["ScanHistoryId"] is DBNull ? Guid.Empty : reader["ScanHistoryId"].AsGuid()),
            ScanHistoryData = (reader["ScanHistoryData"] is DBNull ? string.Empty : reader["ScanHistoryData"].AsString()),
            CreateDate = (reader["CreateDate"] is DBNull ? DateTime.Now : reader["CreateDate"].AsDateTime())
        };
        public int GetCount(string scanHistoryId = "")
        {
            int count;
            try
            {
                if (string.IsNullOrEmpty(scanHistoryId))
                {
                    // count(0) counts every row in the table, because the constant 0 is never
                    // NULL.
                    return count = SqlLiteHelper.GetCount("select count(0) from TR_DumpScanHistory", CommandType.Text, null);
                }
                // SQLite matches column names without regard to case, so the lowercase
                // scanHistoryId here refers to the ScanHistoryId column.
                string cmdText = "SELECT count(0) FROM [TR_DumpScanHistory] WHERE scanHistoryId=@ScanHistoryId";
                // The parameter array alternates a name and its value, two slots per parameter.
                object[] pram = new object[2]
                {
                        "@ScanHistoryId",
                        scanHistoryId
                };
                count = SqlLiteHelper.GetCount(cmdText, CommandType.Text, pram);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "SqlLiteScanHistoryDA:GetCount : Failed.");
                throw ex;
            }
            return count;
        }

        public List<DumpScanHistoryEntity> GetList(int pushScanHistoryChunkCount)
        {
            List<DumpScanHistoryEntity> lst;
            try
            {
                // The chunk size goes straight into LIMIT. For example, with 250 rows queued and a
                // chunk of 100, three read-and-delete rounds empty the table.
                lst = SqlLiteHelper.ReadList(string.Format("SELECT * FROM [TR_DumpScanHistory] order by CreateDate LIMIT {0}", pushScanHistoryChunkCount), MakeDataTable, null);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "SqlLiteScanHistoryDA:Get : Failed.");
                throw ex;
            }
            return lst;
        }

        public bool Insert(DumpScanHistoryEntity dumpScanHistory)
        {
            bool Status = false;
            try
            {
                // A true result means the row was written; false means a row with the same id text
                // was already queued.
                if (this.GetCount(dumpScanHistory.ScanHistoryId.AsString()) == 0)
                {
                    SqlLiteHelper.Insert(string.Concat(new string[]
                    {
                        "INSERT INTO [TR_DumpScanHistory] (\r\n            \t    [ScanHistoryId]  , \r\n                    [ScanHistoryData]  , \r\n            \t    [CreateDate]              \r\n            \t    )\r\n                    VALUES (@ScanHistoryId  , \r\n            \t    @ScanHistoryData  , \r\n                    @CreateDate\r\n            \t    )"
                    }), this.Take(dumpScanHistory));
                    Status = true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "SqlLiteScanHistoryDA:Insert : Failed.");
                throw;
            }
            return Status;
        }

        /// <summary>
        /// Deletes sent rows. The comma separated scanHistoryIds string is split and each id is
        /// passed as its own bound value inside IN.
        /// </summary>
        public void DeleteMultiple(string scanHistoryIds)
        {
            try
            {
                // A failed delete is logged and rethrown, and the rows stay in the table, so the
                // next GetList returns them again.
                SqlLiteHelper.DeleteIn("TR_DumpScanHistory", "ScanHistoryId", scanHistoryIds);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "SqlLiteScanHistoryDA:Delete : Failed.");
                throw ex;
            }
        }

        /// <summary>
        /// CreateDate comes from the entity itself, so GetList orders rows by the entity's own date
        /// rather than by when they were inserted.
        /// </summary>
        private object[] Take(DumpScanHistoryEntity entity)
        {
            return new object[6]
            {
                    "@ScanHistoryId",
                    entity.ScanHistoryId,
                    "@ScanHistoryData",
                    entity.ScanHistoryData,
                    "@CreateDate",
                    entity.CreateDate
            };
        }
    }
}
