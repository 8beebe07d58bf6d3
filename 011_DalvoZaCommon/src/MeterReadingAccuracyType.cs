/*
 * Meter reading accuracy verdicts, where None (0) is distinct from Invalid (3).
 */
using System;
namespace DalvoZa.Common
{
    [Serializable()]
    public enum MeterReadingAccuracyType
    {
        None = 0,
        OverTracking = 1,
        UnderTracking = 2,
        Invalid = 3,
        Good = 4
    }
}
