/*
 * Item change status with implicit values: None 0, Added 1, Updated 2, Deleted 3.
 */
using System;
namespace DalvoZa.Common
{
    [Serializable()]
    public enum ItemStatusOptions
    {
        None,
        Added,
        Updated,
        Deleted
    }

}
