/*
 * Print workflow stages, from initiation through document download to print outcome.
 */
namespace DalvoZa.Common;

public enum MellatiaPrintWorkflowStatus
{
    None,
    Initiated,
    DocumentDownloaded,
    DocumentDownloadFailed,
    PrintCompleted,
    PrintFailed,
}
