using System;
using System.Collections.Generic;
using System.Text;

namespace DalvoZa.Common
{
    /// <summary>
    /// One condition of a Criterion: "Field Operator Value", joined to the condition before it by
    /// JoinOperator (NONE for the first). Consecutive filters with the same GroupId are put in one
    /// pair of brackets.
    /// </summary>
    [Serializable]
    public class Filter
    {
        public Filter()
        {
        }

        public Filter(Operator joinOperator, string field, Operator op, object value)
            : this(joinOperator, field, op, value, null)
        {
        }

        public Filter(Operator joinOperator, string field, Operator op, object value, string groupId)
        {
            this.JoinOperator = joinOperator;
            this.Field = field;
            this.Operator = op;
            this.Value = value;
            this.GroupId = groupId;
        }

        public Operator JoinOperator { get; set; }

        public string Field { get; set; }

        public Operator Operator { get; set; }

        public object Value { get; set; }

        public string GroupId { get; set; }
    }

    /// <summary>
    /// A list of filters read as a Dynamic LINQ where-expression with @n parameters: the value of
    /// the n-th filter is Parms[n].
    /// </summary>
    [Serializable]
    public class Criterion
    {
        public Criterion()
        {
            this.Filters = new List<Filter>();
            this.ColumnsSQL = "*";
            this.OrderByExpression = string.Empty;
        }

        public List<Filter> Filters { get; set; }

        /// <summary>The select list of a SQL read.</summary>
        public string ColumnsSQL { get; set; }

        /// <summary>The ORDER BY list of a SQL read; empty for none.</summary>
        public string OrderByExpression { get; set; }

        /// <summary>The page of a SQL read; null reads every row.</summary>
        public Paged Paging { get; set; }

        /// <summary>
        /// For example "DeviceName == @0 AND (UserName == @1 OR UserName == @2)". Empty without
        /// filters. An operator other than the comparisons and AND/OR throws.
        /// </summary>
        public string WhereExpression
        {
            get { return Join(Condition); }
        }

        /// <summary>
        /// The filters as a SQL WHERE clause with @p0, @p1, ... parameters, for example
        /// " WHERE DeviceName = @p0 AND (UserName = @p1 OR UserName = @p2)". Empty without filters.
        /// </summary>
        public string WhereExpressionSQL
        {
            get
            {
                string where = Join(SqlCondition);
                return where.Length == 0 ? string.Empty : " WHERE " + where;
            }
        }

        /// <summary>
        /// The filters' values as name/value pairs for WhereExpressionSQL: "@p0", value 0, "@p1", ...
        /// </summary>
        public object[] ParmsSQL
        {
            get
            {
                List<object> parms = new List<object>();
                for (int i = 0; i < this.Filters.Count; i++)
                {
                    parms.Add("@p" + i);
                    parms.Add(this.Filters[i].Value);
                }
                return parms.ToArray();
            }
        }

        private string Join(Func<Filter, int, string> condition)
        {
            StringBuilder expression = new StringBuilder();
            string openGroup = null;
            for (int i = 0; i < this.Filters.Count; i++)
            {
                Filter filter = this.Filters[i];
                bool sameGroup = openGroup != null && filter.GroupId == openGroup;
                if (openGroup != null && !sameGroup)
                {
                    expression.Append(")");
                    openGroup = null;
                }
                if (expression.Length > 0)
                {
                    expression.Append(filter.JoinOperator == Operator.OR ? " OR " : " AND ");
                }
                if (!sameGroup && !string.IsNullOrEmpty(filter.GroupId))
                {
                    expression.Append("(");
                    openGroup = filter.GroupId;
                }
                expression.Append(condition(filter, i));
            }
            if (openGroup != null)
            {
                expression.Append(")");
            }
            return expression.ToString();
        }

        /// <summary>
        /// The filters' values in order, one for each @n of WhereExpression.
        /// </summary>
        public object[] Parms
        {
            get { return this.Filters.ConvertAll(f => f.Value).ToArray(); }
        }

        private static string Condition(Filter filter, int index)
        {
            string parameter = "@" + index;
            switch (filter.Operator)
            {
                case Operator.EQUAL:
                    return filter.Field + " == " + parameter;
                case Operator.NOT_EQUAL:
                    return filter.Field + " != " + parameter;
                case Operator.GREATER_THAN:
                    return filter.Field + " > " + parameter;
                case Operator.GREATER_THAN_EQUAL:
                    return filter.Field + " >= " + parameter;
                case Operator.LESS_THAN:
                    return filter.Field + " < " + parameter;
                case Operator.LESS_THAN_EQUAL:
                    return filter.Field + " <= " + parameter;
                case Operator.CONTAINS:
                    return filter.Field + ".Contains(" + parameter + ")";
                case Operator.NOT_CONTAINS:
                    return "!" + filter.Field + ".Contains(" + parameter + ")";
                case Operator.STARTS_WITH:
                    return filter.Field + ".StartsWith(" + parameter + ")";
                case Operator.ENDS_WITH:
                    return filter.Field + ".EndsWith(" + parameter + ")";
                default:
                    throw new NotSupportedException("Operator " + filter.Operator + " is no comparison (field " + filter.Field + ")");
            }
        }

        private static string SqlCondition(Filter filter, int index)
        {
            string parameter = "@p" + index;
            switch (filter.Operator)
            {
                case Operator.EQUAL:
                    return filter.Field + " = " + parameter;
                case Operator.NOT_EQUAL:
                    return filter.Field + " <> " + parameter;
                case Operator.GREATER_THAN:
                    return filter.Field + " > " + parameter;
                case Operator.GREATER_THAN_EQUAL:
                    return filter.Field + " >= " + parameter;
                case Operator.LESS_THAN:
                    return filter.Field + " < " + parameter;
                case Operator.LESS_THAN_EQUAL:
                    return filter.Field + " <= " + parameter;
                case Operator.CONTAINS:
                    return filter.Field + " LIKE '%' || " + parameter + " || '%'";
                case Operator.NOT_CONTAINS:
                    return filter.Field + " NOT LIKE '%' || " + parameter + " || '%'";
                case Operator.STARTS_WITH:
                    return filter.Field + " LIKE " + parameter + " || '%'";
                case Operator.ENDS_WITH:
                    return filter.Field + " LIKE '%' || " + parameter;
                default:
                    throw new NotSupportedException("Operator " + filter.Operator + " is no comparison (field " + filter.Field + ")");
            }
        }
    }

    /// <summary>
    /// One page of a read: rows RecordsPerPage * (PagePosition - 1) + 1 to RecordsPerPage *
    /// PagePosition of RecordCount.
    /// </summary>
    [Serializable]
    public class Paged
    {
        public bool IsPaged { get; set; }

        public int PagePosition { get; set; }

        public int RecordsPerPage { get; set; }

        public int RecordCount { get; set; }
    }
}
