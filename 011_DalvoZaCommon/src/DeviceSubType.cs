using System;

namespace DalvoZa.Common
{
    /// <summary>
    /// The trailing comments give the digit counts expected for each dial category.
    /// </summary>
    [Serializable]
    public enum DeviceSubType
    {
        Unknown = 0,
        Local = 1, // local destination can use string of 7 digits 
        LongDistance = 2, // long distance of 10-11 digits 
        International = 3 // International 
    }
}
