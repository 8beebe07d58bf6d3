/*
 * Permission target kinds, each tagged for the RQM module with a resource key and display text;
 * None (0) has no attribute.
 */
using System;
namespace DalvoZa.Common
{
    [Serializable()]
    public enum PermissionType
    {
        None=0,
        [ModuleType(ModuleType = ModuleType.RQM, ResourceKey = "RQM_PermissionTypeUserGroup", DisplayText = "User group")]
        UserGroup=1,
        [ModuleType(ModuleType = ModuleType.RQM, ResourceKey = "RQM_PermissionTypeUser", DisplayText = "User")]
        User=2,
        [ModuleType(ModuleType = ModuleType.RQM, ResourceKey = "RQM_PermissionTypeDepartment", DisplayText = "Department")]
        Department=3,
        [ModuleType(ModuleType = ModuleType.RQM, ResourceKey = "RQM_PermissionTypeLocation", DisplayText = "Location")]
        Location=4,
        [ModuleType(ModuleType = ModuleType.RQM, ResourceKey = "RQM_PermissionTypeIPRange", DisplayText = "IP range")]
        IPRange=5,
        [ModuleType(ModuleType = ModuleType.RQM, ResourceKey = "RQM_PermissionTypeMacAddress", DisplayText = "Mac address")]
        MacAddress=6,
        /// <summary>
        /// ADObject and ADContainer split Active Directory targets, as their display texts show:
        /// groups, users or computers on one side, containers or OUs on the other.
        /// </summary>
        [ModuleType(ModuleType = ModuleType.RQM, ResourceKey = "RQM_PermissionTypeADObject", DisplayText = "AD(Group, User, Computer)")]
        ADObject=7,
        [ModuleType(ModuleType = ModuleType.RQM, ResourceKey = "RQM_PermissionTypeADContainer", DisplayText = "AD(Container,OU)")]
        ADContainer=8,
        /// <summary>
        /// MachineName's resource key is empty, unlike the other tagged members, whose keys all
        /// begin with RQM_PermissionType.
        /// </summary>
        [ModuleType(ModuleType = ModuleType.RQM, ResourceKey = "", DisplayText = "Machine name")]
        MachineName=9
    }
}
