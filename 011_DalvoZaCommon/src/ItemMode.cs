/*
 * Edit mode for an item, where Create, Update and Delete follow None as 1, 2 and 3.
 */
using System;
namespace DalvoZa.Common
{
    [Serializable()]
    public enum ItemMode
    {
        None = 0,
        Create,
        Update,
        Delete
    }

}
