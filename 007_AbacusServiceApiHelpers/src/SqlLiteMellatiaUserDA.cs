using System;
using System.Collections.Generic;
using System.Data;
using DalvoZa.Business.Entity.TR;
using DalvoZa.Common;
using DalvoZa.LogManagement;

namespace Abacus.ServiceApi.Helpers
{
    public class SqlLiteMellatiaUserDA
    {
        /// <summary>
        /// Maps one row to an entity. A NULL MellatiaUserId becomes Guid.Empty and NULL data becomes
        /// an empty string. A NULL CreateDate takes the read time, which can reorder such rows
        /// between batches.
        /// </summary>
        private static Func<IDataReader, DumpMellatiaUserEntity> MakeDataTable = reader => new DumpMellatiaUserEntity
        {
            MellatiaUserId = (reader["MellatiaUserId"] is DBNull ? Guid.Empty : reader["MellatiaUserId"].AsGuid()),
            MellatiaUserData = (reader["MellatiaUserData"] is DBNull ? string.Empty : reader["MellatiaUserData"].AsString()),
            CreateDate = (reader["CreateDate"] is DBNull ? DateTime.Now : reader["CreateDate"].AsDateTime())
        };
        /// <summary>
        /// Counts cloud-user rows. An empty or null id counts the whole table; otherwise it counts
        /// only the rows whose MellatiaUserId matches.
        /// </summary>
        public int GetCount(string mellatiaUserId = "")
        {
            int count;
            try
            {
                if (string.IsNullOrEmpty(mellatiaUserId))
                {
                    return count = SqlLiteHelper.GetCount("select count(0) from TR_DumpMellatiaUser", CommandType.Text, null);
                }
                string cmdText = "SELECT count(0) FROM [TR_DumpMellatiaUser] WHERE MellatiaUserId=@MellatiaUserId";
                // A name/value pair for the single query parameter.
                object[] pram = new object[2]
                {
                        "@MellatiaUserId",
                        mellatiaUserId
                };
                count = SqlLiteHelper.GetCount(cmdText, CommandType.Text, pram);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "SqlLiteMellatiaUserDA:GetCount : Failed.");
                throw ex;
            }
            return count;
        }

        /// <summary>
        /// Reads up to pushMellatiaUserChunkCount rows, oldest first. For example, with 250 rows
        /// queued and a chunk of 100, three calls are needed, each after the previous batch is
        /// deleted.
        /// </summary>
        public List<DumpMellatiaUserEntity> GetList(int pushMellatiaUserChunkCount)
        {
            List<DumpMellatiaUserEntity> lst;
            try
            {
                lst = SqlLiteHelper.ReadList(string.Format("SELECT * FROM [TR_DumpMellatiaUser] order by CreateDate LIMIT {0}", pushMellatiaUserChunkCount), MakeDataTable, null);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "SqlLiteMellatiaUserDA:Get : Failed.");
                throw ex;
            }
            return lst;
        }

        /// <summary>
        /// Adds the record only when GetCount returns 0 for its id. Returns true when it was
        /// written and false when it was already present.
        /// </summary>
        public bool Insert(DumpMellatiaUserEntity dumpMellatiaUser)
        {
            bool Status = false;
            try
            {
                if (this.GetCount(dumpMellatiaUser.MellatiaUserId.AsString()) == 0)
                {
                    SqlLiteHelper.Insert(string.Concat(new string[]
                    {
                        "INSERT INTO [TR_DumpMellatiaUser] (\r\n            \t    [MellatiaUserId]  , \r\n                    [MellatiaUserData]  , \r\n            \t    [CreateDate]              \r\n            \t    )\r\n                    VALUES (@MellatiaUserId  , \r\n            \t    @MellatiaUserData  , \r\n                    @CreateDate\r\n            \t    )"
                    }), this.Take(dumpMellatiaUser));
                    Status = true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "SqlLiteMellatiaUserDA:Insert : Failed.");
                throw;
            }
            return Status;
        }

        /// <summary>
        /// Deletes sent cloud-user rows, binding each comma-separated id in mellatiaUserIds as its own value inside IN.
        /// </summary>
        public void DeleteMultiple(string mellatiaUserIds)
        {
            try
            {
                SqlLiteHelper.DeleteIn("TR_DumpMellatiaUser", "MellatiaUserId", mellatiaUserIds);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "SqlLiteMellatiaUserDA:Delete : Failed.");
                throw ex;
            }
        }

        /// <summary>
        /// Stores the entity's own CreateDate, which GetList later orders by.
        /// </summary>
        private object[] Take(DumpMellatiaUserEntity entity)
        {
            return new object[6]
            {
                    "@MellatiaUserId",
                    entity.MellatiaUserId,
                    "@MellatiaUserData",
                    entity.MellatiaUserData,
                    "@CreateDate",
                    entity.CreateDate
            };
        }
    }
}
