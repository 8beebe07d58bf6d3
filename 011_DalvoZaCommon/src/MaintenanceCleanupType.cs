using System;
namespace DalvoZa.Common
{
    /// <summary>
    /// Each cleanup is one bit, so several can be selected in one value, for example PRCleanup with
    /// TaskCleanup gives 0x0009; no Flags attribute is set.
    /// </summary>
    [Serializable()]
    public enum MaintenanceCleanupType
    {
        /// <summary>
        /// Default value
        /// </summary>
        None = 0x0000,

        /// <summary>
        /// Selects to Begin/Clean up the Trial  Report Data, Guest Printing Data ,Print Validation
        /// </summary>
        PRCleanup = 0x0001,

        /// <summary>
        /// Selects to clean up the Application Logs generated
        /// </summary>
        ApplicationLogCleanup = 0x0002,

        /// <summary>
        /// Selects the Database Cleanup for selecting and deleting the data
        /// </summary>
        DatabaseCleanup = 0x0004,

        /// <summary>
        /// Select to clean up the Task Data 
        /// </summary>
        TaskCleanup = 0x0008,

        /// <summary>
        /// Select to clean up the Synchronized data from CS
        /// </summary>
        SyncCleanup = 0x0010,

        /// <summary>
        /// Select to clear the Session Data
        /// </summary>
        SessionCleanup = 0x0020,

        /// <summary>
        /// Select to clean up the Mellatia Print data
        /// </summary>
        MellatiaPrintCleanup = 0x0040,

        /// <summary>
        /// Select to clean up the ScanWork data
        /// </summary>
        ScanWorkCleanup = 0x0080,

        /// <summary>
        /// Select to clean up the GuestData
        /// </summary>
        GuestPrintCleanup = 0x0100,
        /// <summary>
        /// Select to clean up Scan To Desk Work Documents
        /// </summary>
        ScanToDeskCleanup = 0x0200,

        /// <summary>
        /// ShrinkAndReindex occupies bit 0x0400 like the other cleanup options, so it can be
        /// combined with them.
        /// </summary>
        ShrinkAndReindex = 0x0400,

        /// <summary>
        /// Select to clean up Recovery Data
        /// </summary>
        RecoveryDataCleanup = 0x0800,

        /// <summary>
        /// Select to clean up Dispatch Queue Data
        /// </summary>
        DispatchQueueCleanup = 0x1000
    }
}
