/*
 * Serializable request for one user's details by id, with flags named for loading departments and
 * application settings, a paging object for departments, and an admin flag.
 */
using System;
using DalvoZa.Common;

namespace Abacus.ServiceApi.Helpers
{
    [Serializable()]
    public class UserDetailsRequest: BaseFilter
    {
        public UserDetailsRequest()
        {
            
        }
        public Guid id { get; set; }
        public bool loadDepartmentsList { get; set; }
        public bool loadUserApplicationSettings { get; set; }
        public Paged departmentPaged { get; set; }

        public bool IsAdminUser { get; set; }

    }
}
