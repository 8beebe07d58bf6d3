/*
 * Task run stages; Invalid is 0, and ToBeStarted (12) comes after the terminal states, so numeric
 * order is not run order.
 */
namespace DalvoZa.Common;

using System;

[Serializable]
public enum RunTaskStatusTypes
{
    Invalid,
    RunJobStarted,
    PreJobProcessStarted,
    ConnectAndPullFile,
    ParseFile,
    ConnectAndPushFile,
    ApplyRowColFilters,
    SubmitToServer,
    GetExportData,
    PostJobProcessStarted,
    RunJobCompleted,
    RunJobFailed,
    ToBeStarted,
    UserAborted,
    RecoveryReverted,
}
