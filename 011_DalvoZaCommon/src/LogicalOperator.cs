/*
 * And/Or connective in which Unknown is 0 but declared last. All three members carry the display
 * text "None", with distinct resource keys.
 */
using System;
namespace DalvoZa.Common
{
    [Serializable()]
    public enum LogicalOperator
    {
        [ModuleType(ResourceKey = "LogicalOperator_And", DisplayText = "None")]
        And = 1,
        [ModuleType(ResourceKey = "LogicalOperator_Or", DisplayText = "None")]
        Or = 2,
        [ModuleType(ResourceKey = "LogicalOperator_None", DisplayText = "None")]
        Unknown = 0
    }

}
