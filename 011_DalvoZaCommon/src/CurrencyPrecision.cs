/*
 * Sets currency decimal places, and each member's integer is its digit count.
 */
using System;

namespace DalvoZa.Common
{
    [Serializable]
    public enum CurrencyPrecision
    {
        TwoDecimalPoint = 2,
        ThreeDecimalPoint = 3,
        FourDecimalPoint = 4
    }
}
