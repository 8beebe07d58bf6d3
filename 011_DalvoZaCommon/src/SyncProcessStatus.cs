/*
 * Sync result where the default 0 is NotSuccess and 1 is Success.
 */
namespace DalvoZa.Common;

public enum SyncProcessStatus
{
    Success = 1,
    NotSuccess = 0
}
