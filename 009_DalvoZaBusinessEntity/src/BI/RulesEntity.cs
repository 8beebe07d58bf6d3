/*
 * Holds a rule's metadata together with its filter and action lists, and turns the filters into a
 * dynamic LINQ where clause plus a parameter array. On first read, LinqWhereExpression calls
 * PrepareWhereExpression. That method walks the filters in order, and for each one ParseCondition
 * maps the filter type to an entity path and value type and the compare operator to an Operator.
 * ConvertToAttributeType turns the stored string values into typed values. The resulting Filter
 * objects go into a Criterion, whose expression and parameters are cached in two fields.
 * LinqParameters is only filled once the expression has been read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.ComponentModel;
using DalvoZa.Common;
using DalvoZa.LogManagement;
using DalvoZa.Business.Entity.TR;


namespace DalvoZa.Business.Entity.BI
{
    /// <summary>
    /// POCO object for pcr.rule
    /// </summary>
    [Serializable]
    public class RulesEntity : BaseEntity
    {
        /// <summary>
        /// Cache for the built where clause. An empty or whitespace value makes the getter rebuild
        /// it on each read.
        /// </summary>
        private string _whereExpression;
        /// <summary>
        /// Stays null until PrepareWhereExpression has run through the LinqWhereExpression getter.
        /// </summary>
        private object[] _parameters;

        /// <summary>
        /// The lists start empty so that parsing and callers can iterate without null checks.
        /// RuleDevices and the equipment lists are left null.
        /// </summary>
        public RulesEntity()
            : base()
        {
            Actions = new List<RuleActionsEntity>();
            Filters = new List<RuleFiltersEntity>();
            _whereExpression = string.Empty;
        }

        /// <summary>
        /// Chains to the default constructor, then replaces the lists. A null or empty actions or
        /// filters argument becomes a fresh empty list, so the properties are never set to null
        /// here.
        /// </summary>
        public RulesEntity(Guid ruleID, string name, int ordinal, RuleType type, string description, DateTime createDateUtc, DateTime lastModifiedUtc, bool active, List<RuleActionsEntity> actions, List<RuleFiltersEntity> filters)
            : this()
        {
            this.RuleID = ruleID;
            this.Name = name;
            this.Ordinal = ordinal;
            this.Type = type;
            this.Description = description;
            this.CreateDateUtc = createDateUtc;
            this.LastModifiedUtc = lastModifiedUtc;
            this.Active = active;
            this.Actions = actions.IsEmptyCollection() ? new List<RuleActionsEntity>() : actions;
            this.Filters = filters.IsEmptyCollection() ? new List<RuleFiltersEntity>() : filters;
        }

        #region Properties
        public Guid RuleID { get; set; }

        [TrimAttribute()]
        public string Name { get; set; }

        public int Ordinal { get; set; }

        public RuleType Type { get; set; }

        public DateTime CreateDateUtc { get; set; }

        public DateTime LastModifiedUtc { get; set; }

        public bool Active { get; set; }

        public bool Invalid { get; set; }

        public byte Status { get; set; }

        public string Description { get; set; }

        public List<RuleFiltersEntity> Filters { get; set; }

        public List<RuleActionsEntity> Actions { get; set; }

        public List<RuleDeviceEntity> RuleDevices { get; set; }

        public List<RuleEquipmentEntity> RuleEquipments { get; set; }
        
        public List<RuleEquipmentGroupEntity> RuleEquipmentGroups { get; set; }

        public bool IsRuleActionsChange { get; set; }

        public bool IsRuleFiltersChange { get; set; }

        public bool IsEquipmentRuleApplyChange { get; set; }

        public bool IsEquipmentGroupRuleApplyChange { get; set; }

        public bool IsQueueRuleApplyChange { get; set; }

        /// <summary>
        /// Linq WHERE clause expression
        /// </summary>
        public string LinqWhereExpression
        {
            get
            {
                // A rule whose filters produce an empty expression is re-parsed on every read,
                // because the cache only holds non-blank results.
                if (string.IsNullOrWhiteSpace(_whereExpression))
                    PrepareWhereExpression();

                return _whereExpression;
            }
        }

        /// <summary>
        /// Linq WHERE clause expression Parameters
        /// </summary>
        public object[] LinqParameters
        {
            get
            {
                // Read LinqWhereExpression first; otherwise this returns null or a stale array.
                return this._parameters;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// prepare where expression
        /// </summary>
        private void PrepareWhereExpression()
        {
            try
            {
                // With no filters the loop adds nothing, and the expression comes from an empty
                // Criterion.
                if (this.Filters.IsEmptyCollection())
                {
                    _whereExpression = string.Empty;
                }

                //Filters are processed from left to right in sequence.
                //Each condition is joined using joining operator as defined
                Criterion criterion = new Criterion();
                // The first filter is added with no joining operator. Each later filter is joined
                // by the JoinOperator of the filter before it. With A (OR), B (AND) and C, the
                // result is A, then OR B, then AND C.
                Operator joiningOperator = Operator.NONE;

                foreach (RuleFiltersEntity filter in this.Filters)
                {
                    // A filter that cannot be parsed returns null. It is only logged by rule name
                    // and ID and then left out, but its JoinOperator still decides how the next
                    // filter joins.
                    var filters = ParseCondition(filter, joiningOperator);
                    if (!filters.IsEmptyCollection())
                        criterion.Filters.AddRange(filters);
                    else
                        LogHelper.LogInformation(String.Format("RuleName->{0},RuleID->{1}", Name, RuleID));

                    // Any JoinOperator other than OR is treated as AND.
                    joiningOperator = filter.JoinOperator == RuleJoinOperator.OR ? Operator.OR : Operator.AND;
                }

                // Both values come from the same Criterion, so the placeholders in the expression
                // line up with the order of the parameters.
                _whereExpression = criterion.WhereExpression;
                _parameters = criterion.Parms;
            }
            catch (Exception ex)
            {
                // On failure the expression is cleared, so the next read of LinqWhereExpression
                // tries again. The parameters keep their previous value.
                LogHelper.LogException(ex, string.Format("Failed to prepare where expression from conditions list : RuleName->{0},RuleID->{1}", this.Name, this.RuleID));
                _whereExpression = string.Empty;
            }
        }

        /// <summary>
        /// parse condition - return linq expression filters
        /// </summary>
        /// <param name="filter">filter condition data</param>
        /// <param name="andOrOperator">and or operator</param>
        private List<Filter> ParseCondition(RuleFiltersEntity filter, Operator andOrOperator)
        {
            try
            {
                List<Filter> LstFilter = new List<Filter>();
                Operator op;
                string field;
                Type attType = typeof(string);

                // Each filter type becomes a property path on the evaluated object, and the value
                // type that the filter value is converted to. The type defaults to string.
                switch (filter.FieldType)
                {
                    case RuleFilterType.Device:
                        field = "DeviceName";
                        break;
                    case RuleFilterType.Equipment:
                        field = "UserName";
                        break;
                    case RuleFilterType.JobName:
                        field = "ActivityEntity.JobName";
                        break;
                    case RuleFilterType.Machine:
                        field = "ActivityEntity.MachineName";
                        break;
                    case RuleFilterType.Page:
                        // Page and mono page filters compare against computed expressions rather
                        // than single properties. Mono pages are total pages minus colour pages: 3
                        // copies of 4 originals with 5 colour pages gives 12 - 5 = 7.
                        field = "(ActivityEntity.PrintActivity.Copies * ActivityEntity.PrintActivity.Originals)";
                        attType = typeof(int);
                        break;
                    case RuleFilterType.ServiceType:
                        field = "ActivityEntity.ServiceType";
                        attType = typeof(ServiceType);
                        break;
                    case RuleFilterType.SheetSize:
                        field = "ActivityEntity.SheetSize";
                        attType = typeof(float);
                        break;
                    case RuleFilterType.ColorPage:
                        field = "ActivityEntity.PrintActivity.TotalColorPages";
                        attType = typeof(int);
                        break;
                    case RuleFilterType.UserExtension:
                        field = "UserExt";
                        break;
                    case RuleFilterType.PhoneCallType:
                        field = "ActivityEntity.PhoneActivity.CallType";
                        attType = typeof(int);
                        break;
                    case RuleFilterType.TotalDuplexPages:
                        field = "ActivityEntity.PrintActivity.TotalDuplexPages";
                        attType = typeof(int);
                        break;
                    case RuleFilterType.TotalMonoPages:
                        field = "((ActivityEntity.PrintActivity.Copies * ActivityEntity.PrintActivity.Originals) - ActivityEntity.PrintActivity.TotalColorPages)";
                        attType = typeof(int);
                        break;
                    case RuleFilterType.Copies:
                        field = "ActivityEntity.PrintActivity.Copies";
                        attType = typeof(int);
                        break;
                    case RuleFilterType.DeviceGroup:
                        field = "DeviceGroupID";
                        // Group filters compare IDs, so their values must parse as GUIDs in
                        // ConvertToAttributeType.
                        attType = typeof(Guid?);
                        break;
                    case RuleFilterType.UserGroup:
                        field = "ActivityEntity.UserInfo.Groups.GroupID";
                        attType = typeof(Guid?);
                        break;
                    default:
                        field = string.Empty;
                        break;
                }

                // An unmapped filter type yields null, and the caller skips the filter.
                if (string.IsNullOrWhiteSpace(field))
                    return null;

                switch (filter.CompareOperator)
                {
                    case RuleCompareOperator.Equal:
                        op = Operator.EQUAL;
                        break;
                    case RuleCompareOperator.NotEqual:
                        op = Operator.NOT_EQUAL;
                        break;
                    case RuleCompareOperator.GreaterThan:
                        op = Operator.GREATER_THAN;
                        break;
                    case RuleCompareOperator.GreaterThanEqual:
                        op = Operator.GREATER_THAN_EQUAL;
                        break;
                    case RuleCompareOperator.LessThan:
                        op = Operator.LESS_THAN;
                        break;
                    case RuleCompareOperator.LessThanEqual:
                        op = Operator.LESS_THAN_EQUAL;
                        break;
                    case RuleCompareOperator.Contains:
                        op = Operator.CONTAINS;
                        break;
                    case RuleCompareOperator.NotContains:
                        op = Operator.NOT_CONTAINS;
                        break;
                    case RuleCompareOperator.StartsWith:
                        op = Operator.STARTS_WITH;
                        break;
                    case RuleCompareOperator.EndsWith:
                        op = Operator.ENDS_WITH;
                        break;
                    default:
                        op = Operator.NONE;
                        break;
                }

                // Null is also returned for unknown operators and for filters without values, so
                // each of these cases drops the whole filter.
                if (op == Operator.NONE)
                    return null;

                //check if value provided is valid for this field type
                if (filter.FilterValues.IsEmptyCollection())
                    return null;

                //check if this filter has sheet size	
                if (field == "ActivityEntity.SheetSize")
                {
                    float width = 0, length = 0;

                    //need to convert inches into tenths of a millimetre
                    string[] strValue = filter.FilterValues[0].FilterValue.Split('x');
                    // Values are written as "width x length" in inches and multiplied by 254 into
                    // tenths of a millimetre: "8.5x11" gives 2159 and 2794. A value without an 'x'
                    // or with non-numbers throws, and the filter is dropped.
                    width = float.Parse(strValue[0]) * 254f;
                    length = float.Parse(strValue[1]) * 254f;

                    //check condition for width and length
                    LstFilter.Add(new Filter(andOrOperator, "ActivityEntity.PrintActivity.Width", op, width, "grpSheetSize"));
                    // Length is joined to width with AND, or with OR for Not Equal, and both share
                    // one group so they act as a single condition.
                    LstFilter.Add(new Filter(op == Operator.NOT_EQUAL ? Operator.OR : Operator.AND, "ActivityEntity.PrintActivity.Length", op, length, "grpSheetSize"));

                    return LstFilter;
                }
                else
                {
                    //Multiple values with the Equal or Not Equal operators are grouped together. Equal values are joined using OR, Not Equal values using AND.
                    if (filter.FilterValues.Count > 1)
                    {
                        // A fresh group ID for each filter keeps its values together as one
                        // condition, separate from any other filter's group.
                        string groupId = Guid.NewGuid().ToString();
                        if (op == Operator.EQUAL || op == Operator.NOT_EQUAL)
                        {
                            foreach (RuleFilterValuesEntity filterValue in filter.FilterValues)
                            {
                                // The first value joins the outer expression with the rule-level
                                // operator. Later values join inside the group: values X and Y
                                // with Equal give "= X OR = Y", and with NotEqual "!= X AND != Y".
                                if (LstFilter.IsEmptyCollection())
                                    LstFilter.Add(new Filter(andOrOperator, field, op, this.ConvertToAttributeType(filterValue.FilterValue, attType), groupId));
                                else
                                    LstFilter.Add(new Filter((op == Operator.EQUAL) ? Operator.OR : Operator.AND, field, op, this.ConvertToAttributeType(filterValue.FilterValue, attType), groupId));
                            }
                        }
                    }
                }

                // This covers single-value filters, and also filters with several values under any
                // other operator, which use only the first value.
                if (LstFilter.IsEmptyCollection())
                    LstFilter.Add(new Filter(andOrOperator, field, op, this.ConvertToAttributeType(filter.FilterValues[0].FilterValue, attType)));

                return LstFilter;
            }
            catch (Exception ex)
            {
                // Parse failures are logged with the filter ID and turned into null, so the caller
                // skips the filter rather than failing the rule.
                LogHelper.LogException(ex, string.Format("Failed to parse the given rule FilterID: {0}", filter.FilterID.AsString()));
                return null;
            }
        }

        /// <summary>
        /// Turns a stored string filter value into the type that the filter's field needs.
        /// </summary>
        private Object ConvertToAttributeType(string value, Type t)
        {
            try
            {
                if (t == typeof(ServiceType))
                {
                    // Service types are stored as numbers: "3" becomes int 3 and is then cast to
                    // the ServiceType enum. Any integer is accepted, including values with no
                    // named member.
                    return (ServiceType)Convert.ChangeType(value, typeof(int));
                }
                // Convert.ChangeType cannot target Guid or Guid?, so group filter values are
                // parsed directly.
                if (t == typeof(Guid?) || t == typeof(Guid))
                {
                    return new Guid(value);
                }
                // Handles int, float and string targets with the default format rules of
                // Convert.ChangeType.
                return Convert.ChangeType(value, t);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, string.Format("Rule:ConvertToAttributeType(value = {0}) failed", value));
                // On failure the raw string is returned, so the filter still builds but compares
                // against text instead of the expected type.
                return value;
            }
        }

        #endregion
    }
}
