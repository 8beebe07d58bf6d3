/*
 * Records a sync run's ID, UTC date, type, account, status code and table group IDs kept as one
 * string.
 */
using System;

namespace AbacusSync.Entities
{
    public class SyncRunMaster
    {
        public long SyncID { get; set; }
        public DateTime SyncRunUtcDate { get; set; }
        public int SyncType { get; set; }
        public Guid AccountID { get; set; }
        public int SyncStatus { get; set; }
        public string TableGroupIDs { get; set; }
    }
}
