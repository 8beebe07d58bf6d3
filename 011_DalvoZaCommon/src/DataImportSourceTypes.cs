/*
 * Where imported data comes from: database, file, folder or web API. None is the only member
 * without a Description.
 */
using System;
using System.ComponentModel;

namespace DalvoZa.Common
{
    [Serializable]
    public enum DataImportSourceTypes
    {
        None = 0,

        [Description("Database")]
        Database = 1,

        [Description("File")]
        File = 2,

        [Description("Folder")]
        Folder = 3,

        [Description("WebApi")]
        WebApi =4
    }
}
