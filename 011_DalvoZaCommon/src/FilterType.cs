/*
 * Two filter kinds with implicit values: DataFilter 0, ServiceFilter 1.
 */
namespace DalvoZa.Common
{
    public enum FilterType
    {
        DataFilter,
        ServiceFilter
    }
}
