/*
 * Rule match outcome; Undefined is an alias of None, and both are 0.
 */
namespace DalvoZa.Common;

public enum RuleVerificationStatus
{
    None = 0,
    Matched = 1,
    NotMatched = 2,
    Undefined = None
}
