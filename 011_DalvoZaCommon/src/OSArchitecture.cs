/*
 * Bitness, where x64 is an alias equal to Bit64, so both are 2.
 */
using System;
namespace DalvoZa.Common {
    [Serializable()]
    public enum OSArchitecture {
        None = 0,
        Bit32 = 1,
        Bit64 = 2,
        x64 = Bit64
    }
}
