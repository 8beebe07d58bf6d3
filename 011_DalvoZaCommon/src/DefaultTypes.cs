/*
 * Default value kinds: width, length, user, or activity splitting.
 */
using System;
using System.Xml.Serialization;

namespace DalvoZa.Common
{
    [Serializable]
    public enum DefaultTypes
    {
        None = 0,
        Width =1,
        Length =2,
        User =3,
        ActivitySplit=4
    }
}
