/*
 * Group web permission bits, where most access areas take a None, View and Modify bit so a group's
 * rights combine with bitwise OR into one number. CopyOfeEnumWebPermissions is an int enum without
 * Flags that holds only the first nineteen bits (2^0 to 2^18). eEnumWebPermissions carries Flags,
 * so ToString on a combined value lists each set name, and it holds the long permission value a
 * group stores.
 */
using System;

namespace DalvoZa.Data
{
    /// <summary>
    /// 
    /// This list contains all possible permissions that maybe applied to group
    /// 
    /// </summary>
    public enum CopyOfeEnumWebPermissions
    {
        /// <summary>
        /// Total none access for device v
        /// </summary>
        DeviceAccessNone = 1,
        DeviceAccessView = 2,
        DeviceAccessModify = 4,
        ActivityAccessNone = 8,
        ActivityAccessView = 16,
        ActivityAccessModify = 32,
        ProjectAccessNone = 64,
        ProjectAccessView = 128,
        ProjectAccessModify = 256,
        UserGroupAccessNone = 512,
        UserGroupAccessView = 1024,
        UserGroupAccessModify = 2048,
        TaskAccessNone = 4096,
        TaskAccessView = 8192,
        TaskAccessModify = 16384,
        /// <summary>
        /// ReportAccess is a single bit with no None, View or Modify split.
        /// </summary>
        ReportAccess = 32768,
        /// <summary>
        /// Visibility is split into user, department and all bits rather than None, View and
        /// Modify.
        /// </summary>
        ActivityVisibilityUser = 65536,
        ActivityVisibilityDepartment = 131072,
        ActivityVisibilityAll = 262144


    }

    /// <summary>
    /// This list contains all possible permissions that maybe applied to group
    /// </summary>
    /// 
    [Flags]
    public enum eEnumWebPermissions : long
    {
        /// <summary>
        /// Total none access for device v
        /// </summary>
        DeviceAccessNone = 1,
        DeviceAccessView = 2 ,
        DeviceAccessModify = 4 ,
        ActivityAccessNone = 8 ,
        ActivityAccessView = 16,
        ActivityAccessModify = 32,
        ProjectAccessNone = 64,
        ProjectAccessView = 128,
        ProjectAccessModify = 256,
        UserGroupAccessNone = 512,
        UserGroupAccessView = 1024,
        UserGroupAccessModify = 2048,
        TaskAccessNone = 4096,
        TaskAccessView = 8192,
        TaskAccessModify = 16384,
        ReportAccess = 32768,
        ActivityVisibilityUser = 65536,
        ActivityVisibilityDepartment = 131072,
        ActivityVisibilityAll = 262144,
        RulesAccessNone = 524288,
        RulesAccessView = 1048576,
        RulesAccessModify = 2097152,
        BillingPopupAccessNone = 4194304,
        BillingPopupAccessView = 8388608,
        BillingPopupAccessModify = 16777216, 
        PricingAccessNone =33554432,
        PricingAccessView = 67108864, 
        PricingAccessModify = 134217728, 
        LoginSettingsAccessNone = 268435456,
        LoginSettingsAccessView = 536870912,
        LoginSettingsAccessModify = 1073741824,
        /// <summary>
        /// From here values pass int.MaxValue, since 2^31 is 2147483648, which is why this enum is
        /// based on long.
        /// </summary>
        ConnectivityAccessNone = 2147483648,
        ConnectivityAccessView = 4294967296,
        ConnectivityAccessModify = 8589934592,
        OperationalAccessNone = 17179869184,
        OperationalAccessView = 34359738368,
        OperationalAccessModify = 68719476736,
        DispatchOptionAccessNone = 137438953472,
        DispatchOptionAccessView = 274877906944,
        /// <summary>
        /// Holds 2^43, above the Linking bits 2^40 to 2^42, so a new member cannot take 2^43; 2^39
        /// has no member.
        /// </summary>
        DispatchOptionAccessModify = 8796093022208,
        LinkingAccessNone = 1099511627776,
        LinkingAccessView = 2199023255552,
        LinkingAccessModify = 4398046511104
        

    }
}
