/*
 * Describes one condition of a rule: the field type to test, a comparison operator, a join
 * operator, an ordinal position, a dynamic flag, display text, a status byte, and the values to
 * compare against. Both constructors make sure FilterValues is a list and not null.
 */
using DalvoZa.Common;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.BI
{
    [Serializable]
    public class RuleFiltersEntity : BaseEntity
    {

        public RuleFiltersEntity()
        {
            this.FilterValues = new List<RuleFilterValuesEntity>();
        }


        public RuleFiltersEntity(Guid filterID, Guid ruleID, RuleFilterType fieldType, RuleCompareOperator compareOperator, RuleJoinOperator joinOperator, int ordinal, bool isDynamic, List<RuleFilterValuesEntity> filterValues) : this()
        {
            this.FilterID = filterID;
            this.RuleID = ruleID;
            this.FieldType = fieldType;
            this.CompareOperator = compareOperator;
            this.JoinOperator = joinOperator;
            this.Ordinal = ordinal;
            this.IsDynamic = isDynamic;
            // When the argument is an empty collection, a new empty list is stored in its place;
            // otherwise the caller's list object is stored as it is, so later changes the caller
            // makes to it show up here.
            this.FilterValues = filterValues.IsEmptyCollection() ? new List<RuleFilterValuesEntity>() : filterValues;
        }

        public Guid FilterID { get; set; }

        public Guid RuleID { get; set; }

        public RuleFilterType FieldType { get; set; }

        public RuleCompareOperator CompareOperator { get; set; }

        public RuleJoinOperator JoinOperator { get; set; }

        public int Ordinal { get; set; }

        public bool IsDynamic { get; set; }

        public List<RuleFilterValuesEntity> FilterValues { get; set; }

        public string DisplayText { get; set; }
        public byte Status { get; set; }
    }

}
