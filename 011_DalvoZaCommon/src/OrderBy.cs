/*
 * Sort direction, with ascending as 0 and default and descending as 1.
 */
namespace DalvoZa.Common {
    public enum OrderBy {
        Asc = 0,
        Desc = 1
    }
}
