/*
 * Map image size, with Small to Large as 1 to 3 and None as 0.
 */
using System;
namespace DalvoZa.Common
{
    [Serializable()]
    public enum MapImageType { None = 0, Small, Medium, Large }
}
