/*
 * Scan job outcomes, including a state that waits on user interaction.
 */
namespace DalvoZa.Common;

public enum ScanJobStatus
{
    None,
    Pending,
    Succeeded,
    Canceled,
    Failed,
    UserInteractionRequired
}
