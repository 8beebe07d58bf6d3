/*
 * Selects SQL Server or SQL Server Compact as the engine, and no member has the value zero.
 */
using System;

namespace DalvoZa.Common
{
    [Serializable]
    public enum DataBaseType
    {
        MSSqlServer = 1,
        MSSqlCompactCE = 2
    }
}
