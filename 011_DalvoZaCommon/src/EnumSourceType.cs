/*
 * Kinds of data source: file, database or Excel; file is 0, the default.
 */
using System;

namespace DalvoZa.Common
{
    [Serializable]
    public enum EnumSourceType
    {
        SourceTypeFile = 0,
        SourceTypeDB = 1,
        SourceTypeExcel = 2
    }
}
