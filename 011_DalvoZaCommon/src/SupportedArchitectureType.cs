/*
 * Supported bitness choices start at 1, leaving 0 without a name.
 */
namespace DalvoZa.Common
{
    using System;

    [Serializable]
    public enum SupportedArchitectureType
    {
        Both32And64Bit = 1,

        Only64Bit = 2,

        Only32Bit = 3,
    }
}
