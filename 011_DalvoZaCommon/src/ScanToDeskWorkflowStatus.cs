/*
 * Scan-to-desk workflow states after None: pending, completed or deleted.
 */
namespace DalvoZa.Common;

public enum ScanToDeskWorkflowStatus
{
    None,
    Pending,
    Completed,
    Deleted,
}
