/*
 * Export kinds; Users and BillingFields share 1, so a value cannot tell them apart.
 */
using System;

namespace DalvoZa.Common
{
    [Serializable]
    public enum ExportDataType
    {
        None = 0,
        Users = 1,
        BillingFields=1,
        Activities =2,
        Notes  =3
    }
}
