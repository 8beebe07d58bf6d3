/*
 * Comparison and logical operators numbered 0 to 13, followed by upper-case aliases that share
 * those values, so EQUAL equals Equals and NONE equals NotApplicable.
 */
namespace DalvoZa.Common {
    public enum Operator {
        NotApplicable = 0,
        And = 1,
        Contains = 2,
        EndsWith = 3,
        Equals = 4,
        GreaterThan = 5,
        GreaterThanOrEqual = 6,
        LessThan = 7,
        LessThanOrEqual = 8,
        Like = 9,
        NotContains = 10,
        NotEquals = 11,
        StartsWith = 12,
        Or = 13,
        /// <summary>
        /// The aliases add no new values. ToString on an aliased value may return either name, so
        /// compare values rather than strings.
        /// </summary>
        NONE = NotApplicable,
        AND = And,
        OR = Or,
        EQUAL = Equals,
        NOT_EQUAL = NotEquals,
        GREATER_THAN = GreaterThan,
        GREATER_THAN_EQUAL = GreaterThanOrEqual,
        LESS_THAN = LessThan,
        LESS_THAN_EQUAL = LessThanOrEqual,
        CONTAINS = Contains,
        NOT_CONTAINS = NotContains,
        STARTS_WITH = StartsWith,
        ENDS_WITH = EndsWith
    }
}
