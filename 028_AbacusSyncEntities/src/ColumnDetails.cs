/*
 * Holds a column's name, data type and table name as plain strings.
 */
namespace AbacusSync.Entities
{
    public class ColumnDetails
    {
        public string columnName { get; set; }
        public string dataType { get; set; }
        public string tableName { get; set; }
    }
}
