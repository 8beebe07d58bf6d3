/*
 * Identifies what started a scheduled data run. The value 3 is not used.
 */
using System;

namespace DalvoZa.Common
{
    [Serializable]
    public enum DataSchedulerCaller
    {
        None = 0,
        WinApp = 1,
        WebUI = 2,
        ATM = 4,
        Recovery = 5
    }
}
