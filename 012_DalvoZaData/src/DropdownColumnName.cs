/*
 * Pairs a display title with a column name and holds no logic.
 */
namespace DalvoZa.Data
{
    public class DropdownColumnName
    {
        public string Title { get; set; }
        public string ColName { get; set; }
    }
}
