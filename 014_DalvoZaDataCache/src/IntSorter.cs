/*
 * Compares integers by subtraction: AtoZ sorts ascending, and any other sort type, including the
 * default ZtoA, sorts descending because the operands are swapped.
 */
using System.Collections.Generic;

namespace DalvoZa.DataCache
{
    public class IntSorter : IComparer<int>
    {
        EnumSortType _sortType = EnumSortType.ZtoA;
        public IntSorter(EnumSortType sortType)
        {
            _sortType = sortType;
        }

        public int Compare(int x, int y)
        {
            if (_sortType == EnumSortType.AtoZ)
            {
                return (x - y);
            }

            return (y - x);
        }
    }
}
