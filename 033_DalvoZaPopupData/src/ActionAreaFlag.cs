using System;

namespace DalvoZa.Popup.Data
{
    /// <summary>
    /// What started a configuration download; decides which remote-queue actions follow it.
    /// </summary>
    [Serializable]
    public enum ActionAreaFlag
    {
        FirstTimeStart = 1,
        OnUserLogin = 2,
        ManualRefresh = 3,
        ScheduleTime = 4
    }
}
