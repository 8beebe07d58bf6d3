/*
 * Operation results in which None is 7, not 0, so the default value 0 names no member.
 */
using System;
namespace DalvoZa.Common
{
    [Serializable()]
    public enum OperationType
    {
        Add = 1,
        Update = 2,
        Delete = 3,
        Skip = 4,
        Failed = 5,
        Queued = 6,
        None = 7
    }
}
