/*
 * Queues scan-to-desk records in the local SQLite table TR_DumpScanToDesk until they are sent.
 * Insert asks GetCount whether the entity's id is already stored and writes a row only when the
 * count is 0, which makes a repeat insert a no-op that returns false. GetList pulls the oldest
 * rows by CreateDate, limited to the chunk size, without deleting them, so the caller's
 * DeleteMultiple call for the sent ids is what moves the queue forward. Every failure is logged
 * through LogHelper and rethrown to the caller.
 */
using System;
using System.Collections.Generic;
using DalvoZa.Business.Entity.TR;
using System.Data;
using DalvoZa.Common;
using DalvoZa.LogManagement;

namespace Abacus.ServiceApi.Helpers
{
    public class SqlLiteScanToDeskDA
    {
        /// <summary>
        /// Builds one entity per row: a NULL id becomes Guid.Empty, NULL data becomes an empty
        /// string, and a NULL CreateDate is replaced by the time of reading.
        /// </summary>
        private static Func<IDataReader, DumpScanToDeskEntity> MakeDataTable = reader => new DumpScanToDeskEntity
        {
            ScanToDeskId = (reader["ScanToDeskId"] is DBNull ? Guid.Empty : reader["ScanToDeskId"].AsGuid()),
            ScanToDeskData = (reader["ScanToDeskData"] is DBNull ? string.Empty : reader["ScanToDeskData"].AsString()),
            CreateDate = (reader["CreateDate"] is DBNull ? DateTime.Now : reader["CreateDate"].AsDateTime())
        };
        public int GetCount(string scanToDeskId = "")
        {
            int count;
            try
            {
                if (string.IsNullOrEmpty(scanToDeskId))
                {
                    // Called with no id (the default), this counts all rows, since count(0) counts
                    // the non-NULL constant on every row.
                    return count = SqlLiteHelper.GetCount("select count(0) from TR_DumpScanToDesk", CommandType.Text, null);
                }
                string cmdText = "SELECT count(0) FROM [TR_DumpScanToDesk] WHERE ScanToDeskId=@ScanToDeskId";
                // The helper takes parameters as alternating name/value entries, so this
                // two-element array binds one parameter.
                object[] pram = new object[2]
                {
                        "@ScanToDeskId",
                        scanToDeskId
                };
                count = SqlLiteHelper.GetCount(cmdText, CommandType.Text, pram);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "SqlLiteScanToDeskDA:GetCount : Failed.");
                throw ex;
            }
            return count;
        }

        public List<DumpScanToDeskEntity> GetList(int pushScanToDeskChunkCount)
        {
            List<DumpScanToDeskEntity> lst;
            try
            {
                // The chunk size is written into LIMIT. In SQLite, 0 returns nothing and a
                // negative value removes the limit.
                lst = SqlLiteHelper.ReadList(string.Format("SELECT * FROM [TR_DumpScanToDesk] order by CreateDate LIMIT {0}", pushScanToDeskChunkCount), MakeDataTable, null);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "SqlLiteScanToDeskDA:Get : Failed.");
                throw ex;
            }
            return lst;
        }

        public bool Insert(DumpScanToDeskEntity dumpScanToDesk)
        {
            bool Status = false;
            try
            {
                // The Guid is converted with AsString before the lookup, so the match relies on
                // the stored id having the same text form.
                if (this.GetCount(dumpScanToDesk.ScanToDeskId.AsString()) == 0)
                {
                    SqlLiteHelper.Insert(string.Concat(new string[]
                    {
                        "INSERT INTO [TR_DumpScanToDesk] (\r\n            \t    [ScanToDeskId]  , \r\n                    [ScanToDeskData]  , \r\n            \t    [CreateDate]              \r\n            \t    )\r\n                    VALUES (@ScanToDeskId  , \r\n            \t    @ScanToDeskData  , \r\n                    @CreateDate\r\n            \t    )"
                    }), this.Take(dumpScanToDesk));
                    // Status becomes true only after Insert has returned without throwing.
                    Status = true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "SqlLiteScanToDeskDA:Insert : Failed.");
                throw;
            }
            return Status;
        }

        /// <summary>
        /// Removes rows after they are sent, passing each comma-separated id in scanToDeskIds as its own parameter value to IN.
        /// </summary>
        public void DeleteMultiple(string scanToDeskIds)
        {
            try
            {
                // If this throws, the error is logged and rethrown and no rows are removed, so the
                // same ids are read again next time.
                SqlLiteHelper.DeleteIn("TR_DumpScanToDesk", "ScanToDeskId", scanToDeskIds);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "SqlLiteScanToDeskDA:Delete : Failed.");
                throw ex;
            }
        }

        /// <summary>
        /// CreateDate is taken from the entity, so the order GetList uses is the entity's own date,
        /// not its insertion time.
        /// </summary>
        private object[] Take(DumpScanToDeskEntity entity)
        {
            return new object[6]
            {
                    "@ScanToDeskId",
                    entity.ScanToDeskId,
                    "@ScanToDeskData",
                    entity.ScanToDeskData,
                    "@CreateDate",
                    entity.CreateDate
            };
        }

    }
}
