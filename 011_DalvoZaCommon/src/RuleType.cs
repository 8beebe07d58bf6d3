/*
 * Rule categories; None is 0 and later members number upward by position.
 */
namespace DalvoZa.Common;

using System;

[Serializable]
public enum RuleType
{
    None = 0,
    Tracking,
    Device,
    PrintingLimits,
    RuleMatchMainServerOff,
}
