/*
 * Record statuses with explicit, non-sequential numbers; 1 has no name, and Inactive is 7.
 */
namespace DalvoZa.Common;

using System;

[Serializable]
public enum Status
{
    Active = 0,
    Deleted = 2,
    Fake = 6,

    ActivityStatusHoldActive = 3,
    ActivityStatusRuleActive = 4,
    ActivityStatusDNTRule = 5,
    Inactive = 7
}
