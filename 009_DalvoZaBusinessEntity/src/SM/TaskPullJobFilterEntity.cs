/*
 * Defines the XML shape of a pull-job filter, which holds a list of conditions, each serialized as
 * a "condition" element inside a "conditions" element. Each enum-typed member (operators, action,
 * value type) is stored as a raw int attribute and exposed through a read-only, XmlIgnore property
 * that converts the int with ConvertToEnum on every read. Because the enum views have no setters,
 * code that builds a filter sets the int properties, and only those ints reach or leave the XML.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.SM
{
    [Serializable]
    public class TaskPullJobFilterEntity
    {
        [Trim]
        [XmlAttribute("filtername")]
        public string FilterName { get; set; }
        [XmlAttribute("filtersequence")]
        public int FilterSequence { get; set; }
        [XmlAttribute("action")]
        public int ActionValue { get; set; }
        /// <summary>
        /// Has no backing field, so each read converts the current ActionValue again and always
        /// reflects the latest assignment to it.
        /// </summary>
        [XmlIgnore]
        public FilterAction Action
        {
            get { return ActionValue.ConvertToEnum<FilterAction>(); }
        }
        [Trim]
        [XmlAttribute("destcol")]
        public string DestinationColumn { get; set; }
        [Trim]
        [XmlAttribute("value")]
        public string Value { get; set; }
        /// <summary>
        /// The list is written as a "conditions" wrapper element with one "condition" child per
        /// item, in list order.
        /// </summary>
        [XmlArray("conditions")]
        [XmlArrayItem("condition", typeof(TaskPullJobFilterConditionEntity))]
        public List<TaskPullJobFilterConditionEntity> FilterConditions { get; set; }
    }

    [Serializable]
    public class TaskPullJobFilterConditionEntity
    {
        [XmlAttribute("conditionsequence")]
        public int ConditionSequence { get; set; }
        [XmlAttribute("conditionaloperator")]
        public int ConditionalOperatorValue { get; set; }
        /// <summary>
        /// Like the other enum views here, this is rebuilt from the int on each get, so setting
        /// ConditionalOperatorValue is the only way to change it.
        /// </summary>
        [XmlIgnore]
        public ConditionalOperator ConditionalOperator
        {
            get { return ConditionalOperatorValue.ConvertToEnum<ConditionalOperator>(); }
        }
        [Trim]
        [XmlAttribute("sourcecol")]
        public string SourceColumn { get; set; }
        [Trim]
        [XmlAttribute("conditionvalue")]
        public string ConditionValue { get; set; }
        [XmlAttribute("logicaloperator")]
        public int LogicalOperatorValue { get; set; }
        /// <summary>
        /// Unlike its neighbours this int has no "Value" suffix, and its enum view below is
        /// ConditionValueTypes.
        /// </summary>
        [XmlAttribute("conditionvaluetype")]
        public int ConditionValueType { get; set; }
        [XmlIgnore]
        public LogicalOperator LogicalOperator
        {
            get { return LogicalOperatorValue.ConvertToEnum<LogicalOperator>(); }
        }
        [XmlIgnore]
        public ConditionValueTypes ConditionValueTypes
        {
            get { return ConditionValueType.ConvertToEnum<ConditionValueTypes>(); }
        }
    }
}
