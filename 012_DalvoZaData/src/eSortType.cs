/*
 * Sort key: number (1) or name (2).
 */
namespace DalvoZa.Data
{
    public enum eSortType
    {
        Number = 1,
        Name = 2
    }
}
