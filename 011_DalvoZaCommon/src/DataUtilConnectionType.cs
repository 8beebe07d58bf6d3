/*
 * Connection kinds for the data utility, with Description texts for display. None is the only
 * member without one, and the enum is named DataUtilConnectiontype.
 */
using System;
using System.ComponentModel;

namespace DalvoZa.Common
{
    [Serializable]
    public enum DataUtilConnectiontype
    {
        None = 0,

        [Description("MS SQL Server")]
        MsSql = 1,

        [Description("MS Access")]
        MsAcess = 2,

        [Description("Oracle")]
        Oracle = 3,

        [Description("Deltek Advantage")]
        DeltekAdvantage = 4,

        [Description("Semaphore")]
        Semaphore = 5,

        [Description("Deltek Vision")]
        DeltekVision = 6
    }
}
