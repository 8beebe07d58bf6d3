/*
 * Exposes access-policy reads and add, update and delete results as get-only properties; the
 * project and department lists both use FilterActivity.
 */
using System.Collections.Generic;
namespace DalvoZa.Data.Accesspolicy
{
    public interface IAccesspolicy
    {
        IList<AccessPolicy> GetAllAccesspolicy { get; }

        AccesspolicySettings GetAccesspolicyDetails { get; }

        bool AddAccesspolicy { get; }
        bool UpdateAccesspolicy { get; }
        IList<FilterActivity> GetAllProjectList { get;}
        bool DeleteAccesspolicy { get; }

        IList<FilterActivity> GetAllDepartmentList { get; }
    }
}
