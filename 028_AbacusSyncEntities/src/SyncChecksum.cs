/*
 * Two plain records. ExportDataChecksum pairs an export sync ID with a zip path, an original file
 * count and a size stored as a double. SyncExportedFile ties a zip path to an account, location,
 * import sync ID and table group IDs.
 */
using System;

namespace AbacusSync.Entities
{
    public class ExportDataChecksum
    {
        public long ExportSyncID { get; set; }
        public string ZipFilePath { get; set; }
        public int OriginalFilesCount { get; set; }
        public double ZipFileSize { get; set; }
    }

    public class SyncExportedFile
    {
        public Guid AccountID { get; set; }
        public long ExportedFileID { get; set; }
        public long ImportSyncID { get; set; }
        public string TableGroupIDs { get; set; }
        public string ZipFilePath { get; set; }
        public DateTime CreateDateUtc { get; set; }
        public Guid LocationID { get; set; }
    }
}
