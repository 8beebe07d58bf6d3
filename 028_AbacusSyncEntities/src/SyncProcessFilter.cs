/*
 * Groups in one mutable object the sync IDs for both sides, server type codes, account, location
 * and server IDs, a file path, a status, an ExportDataChecksum and an AccountsEntity.
 */
using System;
using DalvoZa.Business.Entity.AM;

namespace AbacusSync.Entities
{
    public class SyncProcessFilter
    {
        public long SyncID { get; set; }
        public long RemoteSyncID { get; set; }
        public long LocalSyncID { get; set; }
        public int SyncType { get; set; }
        public int LocalServerType { get; set; }
        public int RemoteServerType { get; set; }
        public Guid AccountID { get; set; }
        public Guid RegisteredServerID { get; set; }
        public string SyncFilePath { get; set; }
        public Common.SyncProcessStatus SyncProcessStatus { get; set; }
        public ExportDataChecksum ExportDataChecksum { get; set; }
        public string LocalApiUrl { get; set; }
        public string SyncGIDs { get; set; }
        public Guid LocationID { get; set; }
        public AccountsEntity AccInfo { get; set; }
        /// <summary>
        /// Nullable, so a missing schedule is distinct from ID 0.
        /// </summary>
        public int? ScheduleID { get; set; }
        public string AccountName { get; set; }
    }
}
