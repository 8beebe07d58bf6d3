/*
 * Schedule frequencies; DoNotSchedule is 0, the default value.
 */
namespace DalvoZa.Common
{
    using System;

    [Serializable]
    public enum ScheduleMode
    {
        DoNotSchedule,
        Regular,
        Daily,
        Weekly,
        Monthly
    }
}
