/*
 * Which date bounds apply. StartAndEnd (3) equals OnlyEndDate (1) combined with OnlyStartDate (2)
 * by bitwise OR.
 */
using System;

namespace DalvoZa.Common
{
    [Serializable]
    public enum DateFilterType
    {
        NoFilter = 0, OnlyEndDate = 1, OnlyStartDate = 2, StartAndEnd = 3
    }
}
