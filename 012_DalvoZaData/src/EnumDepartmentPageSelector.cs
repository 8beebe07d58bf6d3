/*
 * Picks the default department page (0) or its update view.
 */
namespace DalvoZa.Data
{
    public enum EnumDepartmentPageSelector
    {
        DefaultSelect = 0,
        UpdateDepartment = 1
    }
}
