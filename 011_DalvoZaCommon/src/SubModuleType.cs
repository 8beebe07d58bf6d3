namespace DalvoZa.Common;

/// <summary>
/// Indicates the sub module an option belongs to.
/// </summary>
public enum SubModuleType
{
    /// <summary>
    /// TaskFilter_NoNeed is pinned to 3, the same value as RuleFilter_NoNeed, so the two cannot be
    /// told apart at run time.
    /// </summary>
    None,
    Task_Oce,
    Task_KIP,
    RuleFilter_NoNeed,
    TaskFilter_NoNeed = 3,
}
