/*
 * Include or exclude either selected items or unassigned ones, values 1 to 4.
 */
namespace DalvoZa.Data
{
    public enum FilterConditionType
    {
        IncludeSelectedCondition = 1,
        ExcludeSelectedCondition = 2,
        IncludeUnassignedCondition = 3,
        ExcludeUnassignedCondition = 4

    }
}
