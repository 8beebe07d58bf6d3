/*
 * Chooses whom a dispatch applies to; UserorMachineName is 3, equal to User | MachineName, though
 * the enum has no [Flags].
 */
using System;

namespace DalvoZa.Common
{
    [Serializable]
    public enum DispatchFor
    {
        User = 1,
        MachineName = 2,
        UserorMachineName = 3,
    }
}
