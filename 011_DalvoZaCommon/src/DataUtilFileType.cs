/*
 * Data utility file kinds: Excel (1) or CSV (2). No member has the value zero.
 */
using System;

namespace DalvoZa.Common
{
    [Serializable]
    public enum DataUtilFileType
    {
        Excel = 1,
        Csv = 2
    }
}
