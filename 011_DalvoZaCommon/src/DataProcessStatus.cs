/*
 * Processing state: zero for not processed, one once processed.
 */
using System;

namespace DalvoZa.Common
{
    [Serializable]
    public enum DataProcessStatus
    {
        None = 0,
        Processed = 1
    }
}
