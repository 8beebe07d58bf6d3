/*
 * Join operators for combining rule filters; OR is 1 and AND is 2, and each has a Rules resource
 * key.
 */
namespace DalvoZa.Common;

using System;

[Serializable]
public enum RuleJoinOperator
{
    None = 0,

    [ModuleType(DisplayText = "", ModuleType = ModuleType.Rules, ResourceKey = "RuleFilterJoin_Or")]
    OR,

    [ModuleType(DisplayText = "", ModuleType = ModuleType.Rules, ResourceKey = "RuleFilterJoin_And")]
    AND,
}
