/*
 * Scan workflow stages; WorkflowInitiated is 5, after the failure state.
 */
namespace DalvoZa.Common;

public enum ScanWorkflowStatus
{
    None,
    ScanInitiated,
    ScanCompleted,
    WorkflowCompleted,
    WorkflowFailed,
    WorkflowInitiated,
}
