/*
 * Filter column selector: ID, name or number, numbered from one.
 */
namespace DalvoZa.Data
{
    public enum FilterColumnName
    {
        ID = 1,
        Name = 2,
        Number = 3,
    }
}
