/*
 * Bit-valued options; CardSelfReg | EnableProxCard, for example, gives 3.
 */
using System;
namespace DalvoZa.Common
{
    [Serializable()]
    public enum OtherOptions
    {
        None = 0,
        CardSelfReg = 1,
        EnableProxCard =2,
        CacheLoginOnDevice =4,
    }

}
