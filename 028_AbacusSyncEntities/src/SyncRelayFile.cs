/*
 * Records one relay file: its path, owning account and location, when it was received and
 * processed, a numeric process status, remarks and a sync ID.
 */
using System;

namespace AbacusSync.Entities
{
    public class SyncRelayFile
    {
        public Guid RelayFileID { get; set; }
        public Guid AccountID { get; set; }
        public Guid LocationID { get; set; }
        public string RelayFilePath { get; set; }
        public DateTime ReceivedDate { get; set; }
        public int ProcessStatus { get; set; }
        public DateTime ProcessedDate { get; set; }
        public string Remarks { get; set; }
        public long SyncID { get; set; }
    }
}
