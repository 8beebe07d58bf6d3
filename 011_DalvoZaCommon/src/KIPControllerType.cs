/*
 * Values equal the controller numbers 50 and 62, and no member has value 0.
 */
using System;
namespace DalvoZa.Common
{
    [Serializable()]
    public enum KIPControllerType
    {
        Type50 = 50,

        Type62 = 62
    }
}
