/*
 * Department table column names as string constants: number, name, flags and status.
 */
namespace DalvoZa.Common
{
    public static class DSDepartmentsColumns
    {
        public const string DepartmentNumber = "DepartmentNumber";
        public const string Name = "Name";
        public const string Flags = "Flags";
        public const string Status = "Status";
    }
}
