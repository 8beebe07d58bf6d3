/*
 * Stages of a bulk user sync: export, import, their failures and cancellation.
 */
namespace DalvoZa.Common;

public enum MellaTiaBulkUserSyncStatus
{
    None,
    Exporting,
    Exported,
    Importing,
    Imported,
    ExportFailed,
    ImportFailed,
    Cancelled
}
