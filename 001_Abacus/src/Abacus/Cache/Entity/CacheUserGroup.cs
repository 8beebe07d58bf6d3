using System;
using System.Collections.Generic;
using DalvoZa.Business;
using DalvoZa.Business.Entity.AM;
using DalvoZa.Business.Entity.WM;

namespace Abacus.Cache.Entity
{
    /// <summary>
    /// Cache Base Group
    /// </summary>
    [Serializable]
    public class CacheBaseGroup
    {
        /// <summary>
        /// Version (Instance ID)
        /// </summary>
        public Guid Version { get; set; }

        /// <summary>
        /// VersionRequested
        /// </summary>
        public Guid VersionRequested { get; set; }
    }

    /// <summary>
    /// CacheUserGroup
    /// </summary>
    [Serializable]
    public class CacheUserGroup : CacheBaseGroup
    {
        /// <summary>
        /// UserList
        /// </summary>
        public List<UsersEntity> UsersCache { get; set; }
        /// <summary>
        /// GroupsCache
        /// </summary>
        public List<GroupsEntity> GroupsCache { get; set; }
        /// <summary>
        /// DepartmentsCache
        /// </summary>
        public List<DepartmentsEntity> DepartmentsCache { get; set; }
        /// <summary>
        /// DepartmentUsersMap
        /// </summary>
        public List<DepartmentUsersMapEntity> DepartmentUsersMapCache { get; set; }
        /// <summary>
        /// UserApplicationSettingsCache
        /// </summary>
        public List<UserApplicationSettingsEntity> UserApplicationSettingsCache { get; set; }
        /// <summary>
        /// WorkstationsCache
        /// </summary>
        public List<WorkstationsEntity> WorkstationsCache { get; set; }
        /// <summary>
        /// WorkstationUsersCache
        /// </summary>
        public List<WorkstationUsersEntity> WorkstationUsersCache { get; set; }
        /// <summary>
        /// Locations
        /// </summary>
        public List<LocationsEntity> LocationsCache { get; set; }
    }
}
