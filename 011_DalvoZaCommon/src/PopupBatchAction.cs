/*
 * Batch popup choice in which DisplayPopup is 0 and so the default value.
 */
using System;
namespace DalvoZa.Common
{
    [Serializable()]
    public enum PopupBatchAction
    {
        DisplayPopup =0,
        NoDisplayRequired =1
    }
}
