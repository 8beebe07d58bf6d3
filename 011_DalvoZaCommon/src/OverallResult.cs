/*
 * Overall result from Failure (1) to Success (3); 0 names no member.
 */
using System;

namespace DalvoZa.Common
{
    [Serializable()]
    public enum OverallResult
    {
        Failure =1,

        PartialSuccess =2,

        Success=3
    }
}
